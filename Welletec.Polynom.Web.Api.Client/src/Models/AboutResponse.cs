/*
 * Carries four version strings reported by the server, each starting as an empty string rather
 * than null, so an unset field reads as empty text.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Сведения о версиях сервера
/// </summary>
public class AboutResponse : IAboutResponse
{
    public string ProductVersion { get; set; } = string.Empty;
    public string WebServerVersion { get; set; } = string.Empty;
    public string ServerVersion { get; set; } = string.Empty;
    public string StorageVersion { get; set; } = string.Empty;
}
