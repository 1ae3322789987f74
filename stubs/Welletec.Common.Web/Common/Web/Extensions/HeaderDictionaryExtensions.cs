// Stand-in for the maker's shared web library: reading the access token from request headers. Not the real library.
using Microsoft.AspNetCore.Http;
using Microsoft.Net.Http.Headers;

namespace Welletec.Common.Web.Extensions;

public static class HeaderDictionaryExtensions
{
    /// <summary>
    /// The Authorization header as sent, scheme included; empty when there is none.
    /// </summary>
    public static string GetJwtAccessToken(this IHeaderDictionary headers) =>
        headers.TryGetValue(HeaderNames.Authorization, out var value) ? value.ToString() : string.Empty;
}
