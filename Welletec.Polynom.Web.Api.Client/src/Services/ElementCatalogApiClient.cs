/*
 * Holds the HttpClient that every element-catalog request method sends through, and takes
 * ownership of it so that Dispose disposes it too.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class ElementCatalogApiClient : IDisposable
{
    private readonly HttpClient _httpClient;

    public ElementCatalogApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose() => _httpClient?.Dispose();
}
