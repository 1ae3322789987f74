using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of response to the request to get SSO settings for the current storage.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SsoSettingsResponse))]
public interface ISsoSettingsResponse
{
    /// <summary>
    /// SSO settings parameter value indicating whether an SSO authentication is used for the current storage.
    /// </summary>
    bool Available { get; set; }

    /// <summary>
    /// SSO settings parameter value indicating whether an SSO authentication is used for the private IP.
    /// </summary>
    string? PrivateUrl { get; set; }

    /// <summary>
    /// SSO settings parameter value indicating whether an SSO authentication is used for the public IP.
    /// </summary>
    string? Url { get; set; }
}
