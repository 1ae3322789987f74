namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Режим веб-сервера.
/// </summary>
public enum WebServerMode
{
    Standard,
    Library
}
