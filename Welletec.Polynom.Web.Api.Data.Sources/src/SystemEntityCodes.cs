namespace Welletec.Polynom.Web.Api.Data.Sources;

/// <summary>
/// Идентификаторы объектов приложения.
/// </summary>
public class SystemEntityCodes
{
	/// <summary>
	/// Служебный код для поля "Сортамент" по расписанию 
	/// </summary>
	public const string ClassificationItemName = "c:@NameAndDescription::c:@ClassificationItem::pd:@Name";

	/// <summary>
	/// Класс понятий для каталога сортаментов.
	/// </summary>
	public const string SortamentConcept = "Sortaments";
}
