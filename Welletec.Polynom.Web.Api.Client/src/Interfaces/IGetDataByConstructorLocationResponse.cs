/*
 * A response with a Group, its Location and a string-to-string map of property values, and it does
 * not extend the base response. JSON writes GetDataByConstructorLocationResponse by its own shape
 * and writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDataByConstructorLocationResponse))]
public interface IGetDataByConstructorLocationResponse
{
    IIdentifiableObject Group { get; set; }
    string Location { get; set; }
    Dictionary<string, string> PropertyValues { get; set; }
}
