using System.Globalization;
using Microsoft.AspNetCore.Http;

namespace Welletec.Polynom.Web.Api.Helpers;

/// <summary>
/// Runs each request in the culture its Accept-Language header prefers; a request without one, or
/// with an unknown culture, keeps the server's culture.
/// </summary>
public class CultureMiddleware
{
    private readonly RequestDelegate _next;

    public CultureMiddleware(RequestDelegate next)
    {
        _next = next;
    }

    public async Task Invoke(HttpContext context)
    {
        var language = context.Request.GetTypedHeaders().AcceptLanguage
            .OrderByDescending(l => l.Quality ?? 1)
            .Select(l => l.Value.Value)
            .FirstOrDefault(l => l != "*");

        if (!string.IsNullOrEmpty(language))
        {
            try
            {
                var culture = CultureInfo.GetCultureInfo(language);
                CultureInfo.CurrentCulture = culture;
                CultureInfo.CurrentUICulture = culture;
            }
            catch (CultureNotFoundException)
            {
            }
        }

        await _next(context);
    }
}
