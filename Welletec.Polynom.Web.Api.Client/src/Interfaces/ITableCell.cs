using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Ячейка таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableCell))]
public interface ITableCell : IAccessControlObject
{
    /// <summary>
    /// Column, to which the property value belongs.
    /// </summary>
    IIdentifiableObject? Column { get; set; }

    /// <summary>
    /// Значение свойства
    /// </summary>
    IIdentifiableObject? PropertyValue { get; set; }
}
