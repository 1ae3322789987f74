using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Представляет пользовательскую настройку таблицы.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IUserTableSettings : ITableSettings
{
	/// <summary>
	/// Пункт структуры, которому принадлежит настройка таблицы.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IStructureItemWithTableSettings StructureItem { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IUserTableSettings"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IUserTableSettings"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings WrapperUserTableSettings { get; }
}
