/*
 * Wraps a set of tree endpoints of an HTTP API as typed async methods over one injected
 * HttpClient. Every public method follows the same path. It builds a URI from the client's
 * BaseAddress with a fixed "api/v1/tree/..." route, serializes the request object to JSON with
 * PolynomJsonOptions.Options, and POSTs it. It then throws on a non-success status and
 * deserializes the body into the method's result type with the same options. The methods keep no
 * state between calls apart from the HttpClient, so no call order is required. Disposing the
 * instance also disposes that HttpClient.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Has no per-call fields, so concurrent calls share only the HttpClient, whose PostAsync may be
/// used concurrently. The methods fall into groups per tree: a top-level call, a single-node call,
/// and a node-children call, with a few exceptions noted on the methods themselves.
/// </summary>
public class TreeApiClient : IDisposable
{
    /// <summary>
    /// Supplies both the transport and the BaseAddress. Every method reads BaseAddress on each call
    /// instead of caching it here, so it must be set before the first call.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// No null check is done. A null argument surfaces later as a NullReferenceException at the
    /// first BaseAddress access in any method, while Dispose tolerates it through the
    /// null-conditional call.
    /// </summary>
    public TreeApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Disposing the injected HttpClient means this class takes ownership of it. A client shared
    /// with other code becomes unusable for that code too, and any later method call here throws
    /// ObjectDisposedException from PostAsync.
    /// </summary>
    public void Dispose()
    {
        // The null-conditional keeps Dispose from throwing when the constructor received null.
        // Calling Dispose twice is harmless because HttpClient.Dispose tolerates repeat calls.
        _httpClient?.Dispose();
    }

        /// <summary>
        /// Returns one IClassificationTreeNode rather than a page. Its six steps are the template
        /// that every other method here repeats, differing only in route, request type and result
        /// type, so a change to this pattern has to be made in all of them.
        /// </summary>
        public async Task<IClassificationTreeNode> FindNode(IFindChildClassificationNodeRequest request, CancellationToken cancellationToken = default)
        {
            // Copies scheme, host, port, and any query or fragment from BaseAddress. The ! only
            // silences the compiler: a null BaseAddress makes UriBuilder throw
            // ArgumentNullException here, before any network traffic.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/find-node";
            // The null media type keeps JsonContent's default, application/json with UTF-8.
            // Because the generic overload is used, the body is serialized for the parameter's
            // declared interface type rather than the object's runtime class, using the shared
            // options' naming and converters. Any paging or filtering must travel inside this
            // body, since no query string or extra headers are added.
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            // The token reaches PostAsync, so cancellation during the exchange ends in a
            // TaskCanceledException instead of a result. With the default completion option the
            // whole response body is buffered before this await completes, so large results sit
            // fully in memory.
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // Any status outside 200–299 throws HttpRequestException here, so callers never
            // receive the error body and never get a partially read result.
            response.EnsureSuccessStatusCode();
            // The same options are used as for the request, so property naming matches in both
            // directions. System.Text.Json cannot instantiate an interface by itself, so producing
            // the node relies on what PolynomJsonOptions.Options registers. An empty body throws
            // JsonException, and a body of JSON null is returned as null.
            return await response.Content.ReadFromJsonAsync<IClassificationTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Posts to get-classification and returns a page of IClassificationTreeNode. This is the
        /// top-level call of the classification group, whose node and children calls follow.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassification(IClassificationTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Fetches one classification node. Unlike most single-node methods below, which take
        /// IIdentifierRequest, it takes IGetByIdRequest, so callers must build that type for this
        /// route.
        /// </summary>
        public async Task<IClassificationTreeNode> GetClassificationNode(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IClassificationTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns a page of IClassificationTreeNode from get-classification-node-children, driven
        /// by an IClassificationNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildren(IClassificationNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Takes the same IClassificationNodeChildrenRequest type and returns the same page type as
        /// GetClassificationNodeChildren. Only the route, get-classification-reference, differs, so
        /// any difference in the returned nodes comes from the server.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReference(IClassificationNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-classification-reference";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns IApplicableTreeNode items rather than classification nodes. The route is sent
        /// verbatim, including the "compability" spelling, so it has to match the server's route
        /// exactly or EnsureSuccessStatusCode throws.
        /// </summary>
        public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElements(IGetCompabilityElementsTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-compability-elements";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IApplicableTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Child page for the compability-elements tree, taking
        /// IGetCompabilityElementsTreeNodeRequest. It returns the same IApplicableTreeNode page
        /// type as the top-level call, so one handler can process both results.
        /// </summary>
        public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsNodeChildren(IGetCompabilityElementsTreeNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-compability-elements-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IApplicableTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level call for the concept classification tree, returning a page of
        /// IConceptTreeNode.
        /// </summary>
        public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassification(IConceptClassificationTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IConceptTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single concept classification node. It takes the shared IIdentifierRequest, which the
        /// favorites, formula, link-def, measure, prop-def, security and concept property source
        /// node calls also take, so only the route and result type tell these calls apart.
        /// </summary>
        public async Task<IConceptTreeNode> GetConceptClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConceptTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a concept classification node, typed with the same IConceptTreeNode as
        /// the top-level and single-node calls.
        /// </summary>
        public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationNodeChildren(IConceptClassificationTreeNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IConceptTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level concept property source page. It yields IConceptTreeNode, the same node type
        /// as the concept classification group, although it posts to a separate route.
        /// </summary>
        public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySource(IConceptPropertySourceTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-property-source";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IConceptTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single concept property source node, selected by IIdentifierRequest and posted to
        /// get-concept-property-source-node.
        /// </summary>
        public async Task<IConceptTreeNode> GetConceptPropertySourceNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-property-source-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConceptTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children of a concept property source node, driven by
        /// IConceptPropertySourceTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceNodeChildren(IConceptPropertySourceTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-concept-property-source-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IConceptTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level page of linkable ends. It shares ILinkScopeTreeNode with the link-def
        /// classification methods, so nodes from both trees can be handled by the same code.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEnds(ILinkScopesTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-linkable-ends";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ILinkScopeTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single linkable-ends node. Unlike most single-node calls it takes ILinkScopesNodeRequest
        /// rather than IIdentifierRequest.
        /// </summary>
        public async Task<ILinkScopeTreeNode> GetElementLinkableEndsNode(ILinkScopesNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-linkable-ends-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ILinkScopeTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page for linkable-ends nodes, posting an ILinkScopesTreeNodeChildrenRequest to
        /// the node-children route.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsNodeChildren(ILinkScopesTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-linkable-ends-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ILinkScopeTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level page of element links, typed as ILinkTreeNode rather than the
        /// ILinkScopeTreeNode used for linkable ends.
        /// </summary>
        public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinks(IElementLinksRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-links";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ILinkTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single element-links node, selected by an ILinkTreeNodeRequest.
        /// </summary>
        public async Task<ILinkTreeNode> GetElementLinksNode(ILinkTreeNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-links-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ILinkTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page for an element-links node, driven by an IElementLinksNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksNodeChildren(IElementLinksNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-element-links-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ILinkTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Unlike the other top-level calls, this one returns a single IEventLogTreeNode, not a
        /// paginated list, so callers read the result directly instead of iterating a page.
        /// </summary>
        public async Task<IEventLogTreeNode> GetEventLog(IEventLogTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-event-log";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IEventLogTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Returns IPaginatedList&lt;IEventLogTreeNode&gt; from get-event-log-node. Its result is a
        /// page, while GetEventLog returns one node, the reverse of the node/page shapes used by
        /// the other groups.
        /// </summary>
        public async Task<IPaginatedList<IEventLogTreeNode>> GetEventLogNode(IEventLogNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-event-log-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IEventLogTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level favorites page of IFavoritesTreeNode. The client adds nothing identifying a
        /// user, so any such scoping has to come from the request or from headers already
        /// configured on the HttpClient.
        /// </summary>
        public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavorites(IFavoritesTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-favorites";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IFavoritesTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single favorites node, selected by IIdentifierRequest.
        /// </summary>
        public async Task<IFavoritesTreeNode> GetFavoritesNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-favorites-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IFavoritesTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a favorites node, driven by an IFavoritesTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesNodeChildren(IFavoritesTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-favorites-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IFavoritesTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level formula page. Its items are plain ITreeNode, so no formula-specific node type
        /// is involved in deserialization.
        /// </summary>
        public async Task<IPaginatedList<ITreeNode>> GetFormula(IFormulaTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-formula";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ITreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single formula node, returned as ITreeNode and selected by IIdentifierRequest.
        /// </summary>
        public async Task<ITreeNode> GetFormulaNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-formula-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ITreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a formula node, posting an IFormulaTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<ITreeNode>> GetFormulaNodeChildren(IFormulaTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-formula-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ITreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level link-def classification page, typed as ILinkScopeTreeNode like the
        /// linkable-ends methods.
        /// </summary>
        public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassification(ILinkDefClassificationTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-link-def-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ILinkScopeTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single link-def classification node, selected by IIdentifierRequest.
        /// </summary>
        public async Task<ILinkScopeTreeNode> GetLinkDefClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-link-def-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ILinkScopeTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Unlike every other paged method here, this one returns the concrete
        /// PaginatedList&lt;ILinkScopeTreeNode&gt;. The list itself is therefore built directly by
        /// the serializer, while its ILinkScopeTreeNode items still depend on the shared options.
        /// </summary>
        public async Task<PaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationNodeChildren(ILinkDefClassificationTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-link-def-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // Changing this type argument to the interface also requires changing the method's
            // return type, because the awaited value is returned directly.
            return await response.Content.ReadFromJsonAsync<PaginatedList<ILinkScopeTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level measure classification page of IMeasureTreeNode.
        /// </summary>
        public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassification(IMeasureTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-measure-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IMeasureTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single measure classification node, selected by IIdentifierRequest.
        /// </summary>
        public async Task<IMeasureTreeNode> GetMeasureClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-measure-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IMeasureTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a measure classification node, driven by an
        /// IMeasureTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationNodeChildren(IMeasureTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-measure-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IMeasureTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Yields the same IConceptTreeNode page type as GetConceptPropertySource but takes its own
        /// IOwnConceptPropertySourceRequest and posts to a separate route.
        /// </summary>
        public async Task<IPaginatedList<IConceptTreeNode>> GetOwnConceptPropertySource(IOwnConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-own-concept-property-source";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IConceptTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level prop-def classification page, typed as IPropertyTreeNode.
        /// </summary>
        public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassification(IPropDefClassificationTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-prop-def-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IPropertyTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single prop-def classification node, selected by IIdentifierRequest.
        /// </summary>
        public async Task<IPropertyTreeNode> GetPropDefClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-prop-def-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPropertyTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a prop-def classification node, driven by an
        /// IPropDefClassificationTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationNodeChildren(IPropDefClassificationTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-prop-def-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IPropertyTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Property search page. It returns IApplicableTreeNode, the same node type as the
        /// compability-elements methods, rather than IPropertyTreeNode.
        /// </summary>
        public async Task<IPaginatedList<IApplicableTreeNode>> GetPropertySearch(IPropertySearchTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-property-search";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IApplicableTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children of a property search node. There is no single-node call for this group, only
        /// the top-level and children calls.
        /// </summary>
        public async Task<IPaginatedList<IApplicableTreeNode>> GetPropertySearchNodeChildren(IPropertySearchNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-property-search-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IApplicableTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level scope classification page, typed as IClassificationTreeNode like the plain
        /// classification methods.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassification(IScopeClassificationTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-scope-classification";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// The only method here whose result is not tree nodes. It deserializes an
        /// IGetFilterItemsResponse, so a failure in its converter shows up only on this route.
        /// </summary>
        public async Task<IGetFilterItemsResponse> GetScopeClassificationFilterItems(IScopeClassificationFilterItemsRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            // Posts to get-scope-classification-filter-items, which sits under the same
            // api/v1/tree prefix as the tree routes.
            uriBuilder.Path = "api/v1/tree/get-scope-classification-filter-items";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IGetFilterItemsResponse>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single scope classification node. It takes IScopeClassificationNodeRequest rather than
        /// IIdentifierRequest or IGetByIdRequest.
        /// </summary>
        public async Task<IClassificationTreeNode> GetScopeClassificationNode(IScopeClassificationNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-scope-classification-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IClassificationTreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a scope classification node, driven by an
        /// IScopeClassificationNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationNodeChildren(IScopeClassificationNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-scope-classification-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Top-level security page. Like the formula group, its items are plain ITreeNode.
        /// </summary>
        public async Task<IPaginatedList<ITreeNode>> GetSecurity(ISecurityTreeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-security";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ITreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Single security node, selected by IIdentifierRequest and returned as ITreeNode.
        /// </summary>
        public async Task<ITreeNode> GetSecurityNode(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-security-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<ITreeNode>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Children page of a security node, driven by an ISecurityTreeNodeChildrenRequest.
        /// </summary>
        public async Task<IPaginatedList<ITreeNode>> GetSecurityNodeChildren(ISecurityTreeNodeChildrenRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-security-node-children";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // Uses the same shared options as every other method, so a change to
            // PolynomJsonOptions.Options affects all routes at once.
            return await response.Content.ReadFromJsonAsync<IPaginatedList<ITreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Despite the "Node" in its name, it returns a page of IClassificationTreeNode. This is
        /// the only viewpoint route here, and its result type matches the classification and scope
        /// classification pages.
        /// </summary>
        public async Task<IPaginatedList<IClassificationTreeNode>> GetViewpointNode(IViewpointTreeNodeRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!);
            uriBuilder.Path = "api/v1/tree/get-viewpoint-node";
            var content = JsonContent.Create(request, null, PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IClassificationTreeNode>>(PolynomJsonOptions.Options, cancellationToken);
        }
}
