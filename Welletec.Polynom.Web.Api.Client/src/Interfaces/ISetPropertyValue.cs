using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of select property value objects.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyValue))]
public interface ISetPropertyValue : IPropertyValue
{
    /// <summary>
    /// List of property values identifier.
    /// </summary>
    List<string> Value { get; set; }
}
