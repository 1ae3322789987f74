/*
 * One cell of a filter table row, pairing a column index with an optional object reference as its
 * value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Ячейка строки таблицы свойств.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryFilterTableRowCell))]
public interface IElementFactoryFilterTableRowCell
{
    int ColumnIndex { get; set; }
    /// <summary>
    /// Nullable, so a cell can exist for a column without holding any value.
    /// </summary>
    IIdentifiableObject? Value { get; set; }
}
