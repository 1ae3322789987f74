namespace Welletec.Polynom.Web.Api.V1;

/// <summary>
/// Version 1 of the web API: its controllers are in this assembly, which the server adds as an
/// application part.
/// </summary>
public static class WebApiV1Extensions
{
}
