using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set object's links with other objects request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetLinkedPropertyValuesRequest))]
public interface ISetLinkedPropertyValuesRequest : IWebApiRequest
{
    /// <summary>
    /// Source of link request.
    /// </summary>
    IIdentifiableObject Owner { get; set; }

    /// <summary>
    /// Property links to set in owner request.
    /// </summary>
    List<ILinkedPropertyValueItem> Properties { get; set; }
}
