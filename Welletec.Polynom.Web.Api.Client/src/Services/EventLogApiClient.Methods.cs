/*
 * Wraps the event-log endpoints of a remote HTTP API as async methods over the HttpClient held by
 * the other part of this partial class. Every call builds an absolute URI from BaseAddress, POSTs
 * a JSON body written with PolynomJsonOptions.Options and throws on a non-success status. Except
 * for Clear, each call then decodes the JSON reply with the same options. Routes without
 * parameters still send an empty JSON object, so the server always receives a JSON body.
 * Single-record and list lookups take the same IIdentifierRequest and differ only in route and
 * reply shape.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class EventLogApiClient
{
    /// <summary>
    /// "api/v1/event-log/clear"
    /// </summary>
    public async Task Clear(CancellationToken cancellationToken = default)
    {
        // Path replaces any path on BaseAddress, so routes resolve from the host root. A null
        // BaseAddress makes the UriBuilder constructor throw.
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/clear"
        };

        // An empty anonymous object is serialized to {}, so the clear request carries a JSON body
        // and content type even though it has no parameters.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
        // Clear reads no reply; a non-2xx status throws HttpRequestException and is the only
        // failure signal.
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// "api/v1/event-log/get-event-record"
    /// </summary>
    public async Task<IEventRecord> GetEventRecord(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-event-record"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // The ! hides that a JSON null reply gives null. Decoding into the interface IEventRecord
        // depends on PolynomJsonOptions.Options mapping it to a concrete type.
        return (await response.Content.ReadFromJsonAsync<IEventRecord>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-event-records"
    /// </summary>
    public async Task<List<IEventRecord>> GetEventRecords(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-event-records"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // The reply must be a JSON array; an empty array yields an empty list rather than null.
        return (await response.Content.ReadFromJsonAsync<List<IEventRecord>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-root"
    /// </summary>
    public async Task<IEventLogRoot> GetRoot(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-root"
        };

        // GetRoot takes no request, so it posts the same {} body as Clear.
        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<IEventLogRoot>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-session-records"
    /// </summary>
    public async Task<List<ISessionRecordsGroup>> GetSessionRecords(CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-session-records"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(new { }, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // Like GetRoot, this posts {}, and the reply must be a JSON array. A non-success status
        // throws before any decoding.
        return (await response.Content.ReadFromJsonAsync<List<ISessionRecordsGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-session-records-group"
    /// </summary>
    public async Task<ISessionRecordsGroup> GetSessionRecordsGroup(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-session-records-group"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<ISessionRecordsGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-transaction-records"
    /// </summary>
    public async Task<List<ITransactionRecordsGroup>> GetTransactionRecords(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-transaction-records"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        // Uses the same request type as GetTransactionRecordsGroup below. Only the route and the
        // reply shape differ: this one returns a JSON array instead of one object.
        return (await response.Content.ReadFromJsonAsync<List<ITransactionRecordsGroup>>(PolynomJsonOptions.Options, cancellationToken))!;
    }

    /// <summary>
    /// "api/v1/event-log/get-transaction-records-group"
    /// </summary>
    public async Task<ITransactionRecordsGroup> GetTransactionRecordsGroup(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/event-log/get-transaction-records-group"
        };

        var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<ITransactionRecordsGroup>(PolynomJsonOptions.Options, cancellationToken))!;
    }
}
