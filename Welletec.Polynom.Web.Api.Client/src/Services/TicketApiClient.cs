/*
 * Wraps the ticket web API as typed async calls, one per endpoint, each sent as an HTTP POST with
 * a JSON body. Every method follows the same sequence: build an absolute URI from the client's
 * base address and a fixed path, serialize the request with the shared JSON options, post it,
 * throw on a non-success status, and, where there is a result, deserialize the body with the same
 * options. The only shared state is the injected HttpClient. This class disposes that client, so
 * it owns it.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Disposing this instance also disposes the HttpClient given to the constructor, so that client
/// must not be one that other code keeps using afterwards.
/// </summary>
public class TicketApiClient(HttpClient httpClient): IDisposable {
         private readonly HttpClient _httpClient = httpClient;

        /// <summary>
        /// After this runs, any further request through this instance throws
        /// ObjectDisposedException from the HttpClient. The null-conditional only avoids a crash
        /// here when null was passed in; request methods would already have failed on BaseAddress.
        /// </summary>
        public void Dispose() {
            _httpClient?.Dispose();
        }
	/// <summary>
	/// Sends only an identifier and returns the ticket as the server describes it after the stage
	/// is added.
	/// </summary>
	public async Task<ITicket> AddApprovementStage(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            // Assigning Path replaces the base address's whole path rather than appending to it. A
            // base whose path is /app/ therefore ends up at /api/v1/ticket/add-approvement-stage
            // with /app gone. The ! only silences the compiler: a null BaseAddress makes the
            // UriBuilder constructor throw ArgumentNullException before anything is sent.
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/add-approvement-stage"
            };

            // A null media type makes JsonContent send application/json with UTF-8. Using the same
            // options to write here and to read the reply keeps property naming and converters
            // consistent in both directions.
            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            // The token is forwarded, so cancelling aborts the send and the wait for headers with
            // OperationCanceledException.
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            // Any status outside 200 to 299 throws HttpRequestException here, so an error body is
            // never deserialized as a ticket.
            response.EnsureSuccessStatusCode();

            // ITicket is an interface, which System.Text.Json cannot create by itself, so this
            // relies on the shared options supplying a converter or resolver for it; without one
            // it throws NotSupportedException. A literal JSON null body returns null despite the
            // non-nullable return type.
            return await response.Content.ReadFromJsonAsync<ITicket>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Same request and response handling as above. The returned ticket is the server's copy, so
	/// use it for any values the server assigns.
	/// </summary>
	public async Task<ITicket> Create(ICreateTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/create"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<ITicket>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Returns the created comment as a ticket message, which also depends on the shared options
	/// handling that interface type.
	/// </summary>
	public async Task<ITicketMessage> CreateComment(ICreateCommentTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/create-comment"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<ITicketMessage>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Returns nothing. A success status is the only confirmation, and any response body is left
	/// unread.
	/// </summary>
	public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/delete"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Fire-and-confirm like Delete: the command's effect is not returned, so callers re-read the
	/// ticket if they need the new state.
	/// </summary>
	public async Task ExecuteBusinessProcessCommand(IExecuteBusinessProcessCommandTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/execute-business-process-command"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Both the page wrapper and its interface-typed elements go through the shared options, so
	/// each search result needs a known mapping to a concrete type.
	/// </summary>
	public async Task<PaginatedList<ISearchResultTicket>> ExecuteSearch(IExecuteSearchTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/execute-search"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<PaginatedList<ISearchResultTicket>>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Posts only an identifier and reads back a property container for that ticket.
	/// </summary>
	public async Task<IPropertyOwnerContainer> GetAdditionalProperties(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-additional-properties"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IPropertyOwnerContainer>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// An empty JSON array yields an empty list, while a JSON null body yields null, so callers
	/// should handle both.
	/// </summary>
	public async Task<List<IBusinessProcessCommand>> GetBusinessProcessCommands(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-business-process-commands"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<List<IBusinessProcessCommand>>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Same pattern as GetBusinessProcessCommands, with each display item deserialized through the
	/// shared options.
	/// </summary>
	public async Task<List<IBusinessProcessDisplayItem>> GetBusinessProcessDisplayItems(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-business-process-display-items"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<List<IBusinessProcessDisplayItem>>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Unlike the other ticket-returning calls, this deserializes into the concrete Ticket class,
	/// so the top-level object does not depend on an interface mapping.
	/// </summary>
	public async Task<Ticket> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-by-id"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<Ticket>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// The whole history is read into memory as one list; no paging is applied on this side.
	/// </summary>
	public async Task<List<ITicketMessage>> GetHistory(IGetHistoryTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-history"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<List<ITicketMessage>>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Returns a single table object built from the request's parameters.
	/// </summary>
	public async Task<ITable> GetTable(IGetTableTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-table"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<ITable>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Takes no request argument, yet still posts a JSON body.
	/// </summary>
	public async Task<IPropertyOwnerContainer> GetTemplate(CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-template"
            };

            // new object() has no public properties, so it serializes to {} and the endpoint
            // receives an empty JSON object rather than no content.
            var httpContent = JsonContent.Create(new object(), null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IPropertyOwnerContainer>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// The request is just an identifier; the reply is one values object, not a list.
	/// </summary>
	public async Task<IAblePropertyValues> GetUniqueCellValues(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/get-unique-cell-values"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IAblePropertyValues>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Needs its own request type rather than a bare identifier. The method returns nothing on
	/// success.
	/// </summary>
	public async Task RemoveApprovementStage(IRemoveApprovementStageTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/remove-approvement-stage"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Removal by identifier alone; success is signalled only by the status check.
	/// </summary>
	public async Task RemoveComment(IIdentifierRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/remove-comment"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// No result is read; a thrown HttpRequestException is the only sign the report was refused.
	/// </summary>
	public async Task ReportToAdministrator(IReportToAdministratorTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/report-to-administrator"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Like the other void calls, a 2xx status completes the task and the body is ignored.
	/// </summary>
	public async Task Revoke(IRevokeTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/revoke"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Returns nothing, so the stage's new user is only visible by fetching the ticket again.
	/// </summary>
	public async Task SetApprovementStageUser(ISetApprovementStageUserTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/set-approvement-stage-user"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();
        }

	/// <summary>
	/// Returns the ticket after the update, through the same interface deserialization as Create.
	/// </summary>
	public async Task<ITicket> Update(IUpdateTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/update"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<ITicket>(PolynomJsonOptions.Options, cancellationToken);
        }

	/// <summary>
	/// Reuses the create-comment request type and differs only in the path, so the fields of that
	/// request must identify which comment is changed.
	/// </summary>
	public async Task<ITicketMessage> UpdateComment(ICreateCommentTicketRequest request, CancellationToken cancellationToken = default) {
            var endpoint = new UriBuilder(_httpClient.BaseAddress!) {
                Path = "api/v1/ticket/update-comment"
            };

            var httpContent = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(endpoint.Uri, httpContent, cancellationToken);

            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<ITicketMessage>(PolynomJsonOptions.Options, cancellationToken);
        }
}
