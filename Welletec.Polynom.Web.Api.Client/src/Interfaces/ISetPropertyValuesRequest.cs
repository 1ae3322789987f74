using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set the property values request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyValuesRequest))]
public interface ISetPropertyValuesRequest : IWebApiRequest
{
    /// <summary>
    /// List of added own concept objects.
    /// </summary>
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }

    /// <summary>
    /// List of dynamic property objects to be deleted.
    /// </summary>
    List<IIdentifiableObject> DeletedDynamicProperties { get; set; }

    /// <summary>
    /// List of added own concept objects to be deleted.
    /// </summary>
    List<IIdentifiableObject> DeletedOwnConcepts { get; set; }

    /// <summary>
    /// List of deleting own generated properties for link objects.
    /// </summary>
    List<IIdentifiableObject> DeletedOwnProperties { get; set; }

    /// <summary>
    /// Target object.
    /// </summary>
    IIdentifiableObject Owner { get; set; }

    /// <summary>
    /// List of properties to assign to the target object.
    /// </summary>
    List<IPropertyValueItem> Properties { get; set; }

    /// <summary>
    /// All required attributes with properties to apply target object properties in single request.
    /// </summary>
    IAblePropertyValuesRequest? Values { get; set; }
}
