using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of modify a select table multiproperty request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetTablePropertyValuesRequest))]
public interface ISetTablePropertyValuesRequest : IWebApiRequest
{
    /// <summary>
    /// List of objects modified column data tables.
    /// </summary>
    List<ITableCellValueRequest> Cells { get; set; }

    /// <summary>
    /// Reference to a concept object.
    /// </summary>
    IIdentifiableObject? Concept { get; set; }

    /// <summary>
    /// Reference to property definition object.
    /// </summary>
    IIdentifiableObject Definition { get; set; }

    /// <summary>
    /// Reference to property owner object.
    /// </summary>
    IIdentifiableObject Owner { get; set; }

    /// <summary>
    /// All required attributes with properties to apply target object properties in single request.
    /// </summary>
    IAblePropertyValuesRequest? Values { get; set; }
}
