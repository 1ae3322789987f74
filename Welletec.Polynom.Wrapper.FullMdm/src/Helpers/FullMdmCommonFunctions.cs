using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers;

/// <summary>
/// Содержит функции для обработки сущностей объектно модели, используемые в нескольких местах
/// </summary>
public static class FullMdmCommonFunctions
{
	/// <summary>
	/// Возвращает FullMdm объект по его идентификатору в объектной модели. Если в кеше объект не найден либо <see cref="IApiEntity.IsAlive"/>
	/// возвращает false - возвращает значение по умолчанию, не создавая объект.
	/// </summary>
	/// <typeparam name="TFullMdmModel">Тип FullMdm объекта</typeparam>
	/// <param name="identifier">Идентификатор</param>
	/// <param name="cache">Кэш FullMdm объектов</param>
	/// <returns>FullMdm-объект</returns>
	public static TFullMdmModel Get<TFullMdmModel>(
		ApiObjectIdentifier identifier,
		IObjectCache<ApiObjectIdentifier, IApiObject> cache)
		where TFullMdmModel : IApiObject
	{
		// A cache miss returns default without creating an object.
		if (!cache.TryGet(identifier, out var result))
		{
			return default;
		}

		// A null cached entry is returned as is; a live entry is cast to the requested type, which
		// throws if the types do not match.
		if (result == null || result.IsAlive())
		{
			return (TFullMdmModel)result;
		}

		// A dead entry is removed from the cache so the next lookup misses, and default is
		// returned.
		cache.Remove(result.Identifier, false);

		return default;
	}

	/// <summary>
	/// Возвращает FullMdm объект по его идентификатору в объектной модели.
	/// В случае, если объект не найден в кеше, то будет создан с помощью переданной функции создания объекта.
	/// </summary>
	/// <typeparam name="TFullMdm">Тип FullMdm объекта</typeparam>
	/// <param name="identifier">Идентификатор</param>
	/// <param name="creationFunc">Функция создания FullMdm объекта</param>
	/// <param name="cache">Кэш FullMdm объектов</param>
	/// <returns>FullMdm объект</returns>
	public static TFullMdm Add<TFullMdm>(
		ApiObjectIdentifier identifier,
		Func<TFullMdm> creationFunc,
		IObjectCache<ApiObjectIdentifier, IApiObject> cache)
		where TFullMdm : IApiObject =>
		(TFullMdm)(cache.Get(identifier) ?? cache.Set(identifier, creationFunc()));
}
