/*
 * Stores the HttpClient shared by the event-log request methods. Dispose disposes that injected
 * client, and ?. tolerates a null one.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public partial class EventLogApiClient : IDisposable
{
    private readonly HttpClient _httpClient;

    public EventLogApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public void Dispose() => _httpClient?.Dispose();
}
