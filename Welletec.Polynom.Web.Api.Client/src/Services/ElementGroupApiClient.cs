/*
 * Keeps the HttpClient that all element-group request methods use. Dispose disposes that injected
 * client, so callers must not reuse it afterwards.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class ElementGroupApiClient : IDisposable
{
    private readonly HttpClient _httpClient;

    public ElementGroupApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose() => _httpClient?.Dispose();

}
