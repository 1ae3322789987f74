/*
 * Serves the catalogue's trees over HTTP POST, mostly as groups of actions that return a tree's
 * top level, one node, or a page of a node's children. Every action takes the same two steps: it
 * awaits GetApi from the base controller with the request's cancellation token, then asks the
 * returned api for one tree data service and returns that service's result unchanged. The
 * controller keeps no state between calls, so each children request must carry its parent as
 * NodeObject or ParentNodeObject, and the client walks a tree one level per call.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The trees of the catalogue, read a level at a time: classification, concepts, properties, links, measures, formulas,
/// favorites, security, the event log and the results of a property search.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class TreeController : WebApiControllerBase
{
    /// <summary>
    /// Both dependencies go to WebApiControllerBase unchanged; the class declares no fields, so
    /// each action depends only on its request and on what GetApi returns.
    /// </summary>
    public TreeController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("FindNode")]
    public async Task<IClassificationTreeNode> FindNode(IFindChildClassificationNodeRequest request, CancellationToken cancellationToken)
    {
        // The api has to be fetched first because every tree data service is reached through it;
        // the same token then goes to the service call, so one cancellation covers both awaits.
        var api = await GetApi(cancellationToken);
        // The request is split into ParentObject and OriginalObject for FindNodeAsync, and the
        // answer is a single node rather than a page.
        return await api.GetClassificationTreeDataService().FindNodeAsync(request.ParentObject, request.OriginalObject, cancellationToken);
    }

    [HttpPost("GetClassification")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassification(IClassificationTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The top level gets no page number or size from this action, so any paging of the
        // returned list is decided inside the service.
        return await api.GetClassificationTreeDataService().GetClassificationTreeAsync(request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetClassificationNode")]
    public async Task<IClassificationTreeNode> GetClassificationNode(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request goes to the service, which reads the identifier from it itself.
        return await api.GetClassificationTreeDataService().GetClassificationNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetClassificationNodeChildren")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildren(IClassificationNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Both the page pair (PageNumber, PageSize) and the index pair (StartIndex, EndIndex) are
        // forwarded; how they combine is settled in the service, and this action only passes them
        // on in this positional order.
        return await api.GetClassificationTreeDataService().GetClassificationNodeChildrenAsync(request.ParentNodeObject, request.PageNumber, request.PageSize, request.StartIndex, request.EndIndex,
            request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetClassificationReference")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReference(IClassificationNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // This uses the same request type as the children action but forwards no StartIndex or
        // EndIndex, so only PageNumber and PageSize limit the page here.
        return await api.GetClassificationTreeDataService().GetClassificationReferenceAsync(request.ParentNodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetCompabilityElements")]
    public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElements(IGetCompabilityElementsTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The compatibility tree is served by the search tree data service, the same service as
        // the property search, and is rooted by the pair ElementId and LinkDefinitionEndId.
        return await api.GetSearchTreeDataService().GetCompabilityElementsAsync(request.ElementId, request.LinkDefinitionEndId, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetCompabilityElementsNodeChildren")]
    public async Task<IPaginatedList<IApplicableTreeNode>> GetCompabilityElementsNodeChildren(IGetCompabilityElementsTreeNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // ElementId and LinkDefinitionEndId are sent again with each children request alongside
        // NodeObject, so every level is read under the same pair that produced the top level.
        return await api.GetSearchTreeDataService().GetCompabilityElementsNodeChildrenAsync(request.NodeObject, request.ElementId, request.LinkDefinitionEndId,
            request.PageNumber, request.PageSize, request.StartIndex, request.EndIndex, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetConceptClassification")]
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassification(IConceptClassificationTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike the classification top level, the concept classification top level is paged by
        // PageNumber and PageSize from the request.
        return await api.GetConceptTreeDataService().GetConceptClassificationTreeAsync(request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetConceptClassificationNode")]
    public async Task<IConceptTreeNode> GetConceptClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The node is looked up from the whole identifier request, as in the favorites, formula
        // and security node actions.
        return await api.GetConceptTreeDataService().GetConceptClassificationTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetConceptClassificationNodeChildren")]
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationNodeChildren(IConceptClassificationTreeNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptTreeDataService().GetConceptClassificationTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetConceptPropertySource")]
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySource(IConceptPropertySourceTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The property source tree is a second tree of the concept service; its top level, node
        // and children actions mirror the concept classification ones.
        return await api.GetConceptTreeDataService().GetConceptPropertySourceTreeAsync(request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetConceptPropertySourceNode")]
    public async Task<IConceptTreeNode> GetConceptPropertySourceNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptTreeDataService().GetConceptPropertySourceTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetConceptPropertySourceNodeChildren")]
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceNodeChildren(IConceptPropertySourceTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Children are paged by PageNumber and PageSize only; no index bounds are forwarded for
        // this tree.
        return await api.GetConceptTreeDataService().GetConceptPropertySourceTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetElementLinkableEnds")]
    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEnds(ILinkScopesTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The link-scope service takes FilterString before Options, the reverse of the
        // classification and concept calls, so the arguments must follow this service's own
        // parameter order.
        return await api.GetLinkScopesTreeDataService().GetElementLinkableEndsTreeAsync(request.ElementId, request.FilterString, request.Options, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetElementLinkableEndsNode")]
    public async Task<ILinkScopeTreeNode> GetElementLinkableEndsNode(ILinkScopesNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Finding one linkable end needs ObjectId and TypeId of the node plus the ElementId whose
        // ends are being read.
        return await api.GetLinkScopesTreeDataService().GetElementLinkableEndsTreeNodeAsync(request.ObjectId, request.TypeId, request.ElementId, cancellationToken);
    }

    [HttpPost("GetElementLinkableEndsNodeChildren")]
    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsNodeChildren(ILinkScopesTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // ElementId travels with NodeObject on every children request, so each level is read for
        // the same element.
        return await api.GetLinkScopesTreeDataService().GetElementLinkableEndsTreeNodeChildrenAsync(request.NodeObject, request.ElementId, request.PageNumber, request.PageSize,
            request.FilterString, request.Options, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetElementLinks")]
    public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinks(IElementLinksRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The links tree of one element is paged from the top level, and here FilterString comes
        // right after ElementId in the argument order.
        return await api.GetElementLinksTreeDataService().GetElementLinksTreeAsync(request.ElementId, request.FilterString, request.PageNumber, request.PageSize, request.Options, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetElementLinksNode")]
    public async Task<ILinkTreeNode> GetElementLinksNode(ILinkTreeNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // A link node is identified by four values: ObjectId, TypeId, ElementId and
        // LinkDefinitionEndId.
        return await api.GetElementLinksTreeDataService().GetElementLinksTreeNodeAsync(request.ObjectId, request.TypeId, request.ElementId, request.LinkDefinitionEndId, cancellationToken);
    }

    [HttpPost("GetElementLinksNodeChildren")]
    public async Task<IPaginatedList<ILinkTreeNode>> GetElementLinksNodeChildren(IElementLinksNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // In this call ElementId, LinkDefinitionEndId and FilterString come before NodeObject,
        // unlike the other children calls, where the node comes first.
        return await api.GetElementLinksTreeDataService().GetElementLinksTreeNodeChildrenAsync(request.ElementId, request.LinkDefinitionEndId, request.FilterString,
            request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetEventLog")]
    public async Task<IEventLogTreeNode> GetEventLog(IEventLogTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // From, To and Refresh are passed through, and the result is one IEventLogTreeNode rather
        // than a page, which the client then expands through GetEventLogNode.
        return await api.GetEventTreeDataService().GetTreeAsync(request.FilterString, request.From, request.To, request.Refresh, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetEventLogNode")]
    public async Task<IPaginatedList<IEventLogTreeNode>> GetEventLogNode(IEventLogNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // This action returns a page of ParentNodeObject's children, not a single node;
        // FilterOptions is placed before PageNumber and PageSize in this call.
        return await api.GetEventTreeDataService().GetNodeAsync(request.ParentNodeObject, request.FilterString, request.From, request.To, request.FilterOptions,
            request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetFavorites")]
    public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavorites(IFavoritesTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The favorites top level takes no paging values from the request.
        return await api.GetFavoritesTreeDataService().GetFavoritesTreeAsync(request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetFavoritesNode")]
    public async Task<IFavoritesTreeNode> GetFavoritesNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFavoritesTreeDataService().GetFavoritesTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetFavoritesNodeChildren")]
    public async Task<IPaginatedList<IFavoritesTreeNode>> GetFavoritesNodeChildren(IFavoritesTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Favorites children are paged by PageNumber and PageSize, with Options and the filter
        // passed alongside.
        return await api.GetFavoritesTreeDataService().GetFavoritesTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetFormula")]
    public async Task<IPaginatedList<ITreeNode>> GetFormula(IFormulaTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Formula nodes come back as plain ITreeNode, the base node type, rather than a
        // formula-specific node type.
        return await api.GetFormulaTreeDataService().GetFormulaTreeAsync(request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetFormulaNode")]
    public async Task<ITreeNode> GetFormulaNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFormulaTreeDataService().GetFormulaTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetFormulaNodeChildren")]
    public async Task<IPaginatedList<ITreeNode>> GetFormulaNodeChildren(IFormulaTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFormulaTreeDataService().GetFormulaTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetLinkDefClassification")]
    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassification(ILinkDefClassificationTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The link definition classification is read through the link-scope service, the same one
        // that serves the element linkable ends.
        return await api.GetLinkScopesTreeDataService().GetLinkDefClassificationTreeAsync(request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetLinkDefClassificationNode")]
    public async Task<ILinkScopeTreeNode> GetLinkDefClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike the concept and favorites node actions, this one unpacks ObjectId and TypeId from
        // the identifier request before calling the service.
        return await api.GetLinkScopesTreeDataService().GetLinkDefClassificationTreeNodeAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetLinkDefClassificationNodeChildren")]
    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationNodeChildren(ILinkDefClassificationTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkScopesTreeDataService().GetLinkDefClassificationTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetMeasureClassification")]
    public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassification(IMeasureTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The measure calls forward no Options, only paging and the filter.
        return await api.GetMeasureTreeDataService().GetMeasureClassificationTreeAsync(request.PageNumber, request.PageSize, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetMeasureClassificationNode")]
    public async Task<IMeasureTreeNode> GetMeasureClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // As with the link definition node, the measure node is found from ObjectId and TypeId
        // taken out of the identifier request.
        return await api.GetMeasureTreeDataService().GetMeasureClassificationTreeNodeAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetMeasureClassificationNodeChildren")]
    public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationNodeChildren(IMeasureTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureTreeDataService().GetMeasureClassificationTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetOwnConceptPropertySource")]
    public async Task<IPaginatedList<IConceptTreeNode>> GetOwnConceptPropertySource(IOwnConceptPropertySourceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only Identifier and the page values are forwarded; this tree takes no Options, filter
        // string or filter options.
        return await api.GetOwnConceptPropertySourceTreeDataService().GetOwnConceptPropertySourceTreeAsync(request.Identifier, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetPropDefClassification")]
    public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassification(IPropDefClassificationTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The property definition classification has its own data service, and its three actions
        // follow the concept pattern of top level, node and children.
        return await api.GetPropDefClassificationTreeDataService().GetPropDefClassificationTreeAsync(request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetPropDefClassificationNode")]
    public async Task<IPropertyTreeNode> GetPropDefClassificationNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropDefClassificationTreeDataService().GetPropDefClassificationTreeNodeAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetPropDefClassificationNodeChildren")]
    public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationNodeChildren(IPropDefClassificationTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropDefClassificationTreeDataService().GetPropDefClassificationTreeNodeChildrenAsync(request.NodeObject, request.PageNumber, request.PageSize, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetPropertySearch")]
    public async Task<IPaginatedList<IApplicableTreeNode>> GetPropertySearch(IPropertySearchTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // OwnerScope, Condition and Values define the search; the result is a page of
        // IApplicableTreeNode from the search tree data service.
        return await api.GetSearchTreeDataService().GetSearchResultAsync(request.OwnerScope, request.Condition, request.Values, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetPropertySearchNodeChildren")]
    public async Task<IPaginatedList<IApplicableTreeNode>> GetPropertySearchNodeChildren(IPropertySearchNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The full search criteria are sent again with each children request, together with both
        // page and index bounds, so every level is filtered by the same search.
        return await api.GetSearchTreeDataService().GetSearchResultNodeChildrenAsync(request.NodeObject, request.OwnerScope, request.Condition, request.Values,
            request.PageNumber, request.PageSize, request.StartIndex, request.EndIndex, request.Options, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetScopeClassification")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassification(IScopeClassificationTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // All four scope classification actions hand the whole request to the service and let it
        // pick out the values it needs.
        return await api.GetScopeClassificationTreeDataService().GetScopeClassificationTreeAsync(request, cancellationToken);
    }

    [HttpPost("GetScopeClassificationFilterItems")]
    public async Task<IGetFilterItemsResponse> GetScopeClassificationFilterItems(IScopeClassificationFilterItemsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The filter items are read from the same service as the tree and come back as an
        // IGetFilterItemsResponse rather than as tree nodes.
        return await api.GetScopeClassificationTreeDataService().GetFilterItemsAsync(request, cancellationToken);
    }

    [HttpPost("GetScopeClassificationNode")]
    public async Task<IClassificationTreeNode> GetScopeClassificationNode(IScopeClassificationNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetScopeClassificationTreeDataService().GetScopeClassificationTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetScopeClassificationNodeChildren")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationNodeChildren(IScopeClassificationNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetScopeClassificationTreeDataService().GetScopeClassificationTreeNodeChildrenAsync(request, cancellationToken);
    }

    [HttpPost("GetSecurity")]
    public async Task<IPaginatedList<ITreeNode>> GetSecurity(ISecurityTreeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The security top level is fetched through GetRootNodeAsync and comes back as a page,
        // paged and filtered from the request.
        return await api.GetSecurityTreeDataService().GetRootNodeAsync(request.PageNumber, request.PageSize, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetSecurityNode")]
    public async Task<ITreeNode> GetSecurityNode(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetSecurityTreeDataService().GetSecurityTreeNodeAsync(request, cancellationToken);
    }

    [HttpPost("GetSecurityNodeChildren")]
    public async Task<IPaginatedList<ITreeNode>> GetSecurityNodeChildren(ISecurityTreeNodeChildrenRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Security children take ParentNodeObject as the parent, with no Options forwarded.
        return await api.GetSecurityTreeDataService().GetSecurityTreeNodeChildrenAsync(request.ParentNodeObject, request.PageNumber, request.PageSize, request.FilterString, request.FilterOptions, cancellationToken);
    }

    [HttpPost("GetViewpointNode")]
    public async Task<IPaginatedList<IClassificationTreeNode>> GetViewpointNode(IViewpointTreeNodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The viewpoint tree is exposed only through this children action; it forwards the node,
        // the page values and FilterString, and passes no Options or FilterOptions.
        return await api.GetViewpointTreeDataService().GetViewpointNodeAsync(request.NodeObject, request.PageNumber, request.PageSize, request.FilterString, cancellationToken);
    }
}
