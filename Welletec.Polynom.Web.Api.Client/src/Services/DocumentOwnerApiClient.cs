/*
 * Wraps the document-owner link and unlink endpoints over one HttpClient in the same way as
 * DocumentGroupApiClient. Each call POSTs its request as JSON with PolynomJsonOptions to a path
 * built from BaseAddress, throws on a non-success status and reads back a list of owned documents.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class DocumentOwnerApiClient : IDisposable
{
    /// <summary>
    /// Owned by this instance: Dispose disposes the HttpClient passed to the constructor.
    /// </summary>
    private readonly HttpClient _httpClient;

    public DocumentOwnerApiClient(HttpClient httpClient) =>
        _httpClient = httpClient;

    public void Dispose() =>
        _httpClient?.Dispose();

    public async Task<List<IOwnedDocument>> LinkDocuments(ILinkDocumentsRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-owner/link-documents"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        // The ! does not guard against a JSON null reply; such a body returns null despite the
        // non-nullable list type.
        return (await response.Content.ReadFromJsonAsync<List<IOwnedDocument>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    public async Task<List<IOwnedDocument>> UnlinkDocuments(IUnlinkDocumentsRequest request, CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/document-owner/unlink-documents"
        };

        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);

        response.EnsureSuccessStatusCode();

        return (await response.Content.ReadFromJsonAsync<List<IOwnedDocument>>(PolynomJsonOptions.Options, cancellationToken))!;
    }
}
