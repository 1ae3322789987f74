/*
 * Describes a web server instance by mode, identifier, product GUID and version text; it extends
 * no other interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(WebServerDescription))]
public interface IWebServerDescription
{
    WebServerMode Mode { get; set; }
    string Identifier { get; set; }
    Guid ProductId { get; set; }
    string Version { get; set; }
}
