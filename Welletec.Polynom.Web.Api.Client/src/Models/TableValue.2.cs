/*
 * Plain table content with no base type: column references and property rows, both lists
 * initialised empty rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TableValue : ITableValue
{
	/// <summary>
	/// Колонки
	/// </summary>
	public List<IIdentifiableObject> Columns { get; set; } = new();

	/// <summary>
	/// Строки
	/// </summary>
	public List<ITablePropertyRow> Rows { get; set; } = new();
}
