using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set the value property request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyValueRequest))]
public interface ISetPropertyValueRequest : IIdentifierRequest
{
    /// <summary>
    /// Value property.
    /// </summary>
    List<string> Value { get; set; }
}
