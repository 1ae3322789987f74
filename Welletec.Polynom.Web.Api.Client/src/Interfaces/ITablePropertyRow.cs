using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Table property row object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyRow))]
public interface ITablePropertyRow : IAccessControlObject
{
    /// <summary>
    /// Список значений ячеек
    /// </summary>
    List<IIdentifiableObject> CellValues { get; set; }

    /// <summary>
    /// Identifier of the object that owns property values.
    /// </summary>
    IIdentifiableObject? Owner { get; set; }

    /// <summary>
    /// Идентификатор свойства, к строке данного свойства относятся ячейки свойства
    /// </summary>
    IIdentifiableObject? OwningValue { get; set; }

    /// <summary>
    /// Position (number) of the row in the table.
    /// </summary>
    int Position { get; set; }
}
