/*
 * Describes a server by mode, identifier, product id and version; the strings start empty and
 * ProductId starts as Guid.Empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class WebServerDescription : IWebServerDescription
{
    public WebServerMode Mode { get; set; }
    public string Identifier { get; set; } = string.Empty;
    public Guid ProductId { get; set; } = Guid.Empty;
    public string Version { get; set; } = string.Empty;
}
