using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Row of a table property value. The row's place in sort order comes from Position, not from where
/// it sits in a list.
/// </summary>
public class TablePropertyRow : AccessControlObject, ITablePropertyRow
{
	/// <summary>
	/// Значения ячеек
	/// </summary>
	public List<IIdentifiableObject> CellValues { get; set; } = new();

	/// <summary>
	/// Собственник
	/// </summary>
	public IIdentifiableObject? Owner { get; set; }

	/// <summary>
	/// Владелец этого значения
	/// </summary>
	public IIdentifiableObject? OwningValue { get; set; }

	/// <summary>
	/// Позиция при сортировке
	/// </summary>
	public int Position { get; set; }
}
