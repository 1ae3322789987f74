using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Definition of a table-valued property: its type, its default value, its owning groups and its
/// columns. Columns starts as an empty list, not null.
/// </summary>
public class TablePropertyDefinition : ContractRef, ITablePropertyDefinition
{
	/// <summary>
	/// Значение по умолчанию
	/// </summary>
	public IIdentifiableObject? DefaultPropertyValue { get; set; }

	/// <summary>
	/// Родитель
	/// </summary>
	public IIdentifiableObject? OwnerBaseGroup { get; set; }

	/// <summary>
	/// Родительская группа
	/// </summary>
	public IIdentifiableObject? OwnerGroup { get; set; }

	/// <summary>
	/// Тип
	/// </summary>
	public PropertyType Type { get; set; }

    /// <summary>
    /// Колонки
    /// </summary>
    public List<ITablePropertyDefinitionColumn> Columns { get; set; } = new();
}
