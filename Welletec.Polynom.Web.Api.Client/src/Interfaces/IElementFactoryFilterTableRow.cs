/*
 * A filter table row: an absolute code plus a list of cells, serialized with System.Text.Json
 * using the model class as its registered implementation.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Строка таблицы свойств.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryFilterTableRow))]
public interface IElementFactoryFilterTableRow : IHaveAbsoluteCode
{
    List<IElementFactoryFilterTableRowCell> Cells { get; set; }
}
