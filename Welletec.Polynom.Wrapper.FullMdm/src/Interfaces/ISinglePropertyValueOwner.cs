using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Владелец, хранящий только одно значение для определения свойства.
	/// </summary>
	/// <remarks>
	/// Имеет роль для хранения значения определения свойства.
	/// <para>Обязанности:</para>
	/// <list type="bullet">
	/// <item>Безопасное присваивание свойств.</item>
	/// </list>
	/// </remarks>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISinglePropertyValueOwner : IPropertyValueOwner
	{
		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner { get; }

		/// <summary>
		/// Возвращает определение свойства.
		/// </summary>
		IPropertyDefinition GetPropertyDefinition();

		/// <summary>
		/// Завести значение свойства в контракте владельца по данным владельцу и данным квалификатора по умолчанию
		/// </summary>
		/// <remarks>
		/// Значение не заводится в том случае, если значение уже есть
		/// </remarks>
		/// <param name="data">Данные.</param>
		IPropertyValue AssignPropertyValue(IPropertyValueData data);
	}
}
