/*
 * A response with a description, an image property value and a name, and it does not extend the
 * base response. JSON writes GetClassInfoResponse by its own shape and writes others as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetClassInfoResponse))]
public interface IGetClassInfoResponse
{
    string Description { get; set; }
    IImagePropertyValue Image { get; set; }
    string Name { get; set; }
}
