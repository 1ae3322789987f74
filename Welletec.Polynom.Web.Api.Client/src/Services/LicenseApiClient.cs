/*
 * Calls the Polynom Web API license endpoints over one injected HttpClient, which is disposed
 * together with this object. Both methods build the URI by replacing BaseAddress's path with a
 * fixed endpoint, post a JSON body and throw HttpRequestException on a non-success status.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class LicenseApiClient : IDisposable
{
    private readonly HttpClient _httpClient;
    
    public LicenseApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }
    
    public void Dispose()
    {
        _httpClient?.Dispose();
    }
    
    /// <summary>
    /// Получает список всех лицензий, выданных подсистеме Polynom.Web.Api
    /// </summary>
    public async Task<List<ILicense>?> GetAll(CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/license/get-all"
        };

        // The endpoint takes no parameters, yet an empty JSON object ({}) is posted so that the
        // request still carries a JSON body and content type.
        var content = JsonContent.Create(new object(), options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A literal null body returns null rather than an empty list.
        return await response.Content.ReadFromJsonAsync<List<ILicense>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Освобождает лицензию, выданную Polynom.Web.Api
    /// </summary>
    public async Task Release(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/license/release"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Release reads no body; the absence of an exception means the server accepted it.
        response.EnsureSuccessStatusCode();
    }
}
