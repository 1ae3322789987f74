/*
 * Serves two link-definition trees to the web API: the session-wide link definition classification
 * tree, and a per-element tree of the ends that element can link to. For each tree, callers can
 * fetch the root as a one-item page, look up a single node by object id, or page through one
 * node's children. For the classification tree, caching and paging are handed to a
 * TreePaginationHelper, which receives GetLinkDefClassificationTree as its builder and
 * ProcessLinkScopesTreeNode as its per-child callback. The linkable ends tree is cached in
 * instance fields keyed by element id and options. Every node passes through MapLinkScopeTreeNode,
 * so results on one instance depend on which trees earlier calls left behind.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Links;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using DataTreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Client.Enums.TreeFilterOptions;
using LinkDefinitionDirection = Welletec.Polynom.Web.Api.Client.Enums.LinkDefinitionDirection;
using ApiLinkDefinitionDirection = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefinitionDirection;
using ApiLinkDefClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefClassificationTreeOptions;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using ILinkDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

/// <summary>
/// Derives from DataService with the client tree node type and exposes the session through the
/// inherited Session property, which every tree lookup below goes through.
/// </summary>
public class LinkScopesTreeDataService : DataService<DataTreeNode>, ILinkScopesTreeDataService
{
    /// <summary>
    /// One helper instance serves all three classification tree methods, so whatever tree it holds
    /// is shared between them.
    /// </summary>
    private readonly TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>
        _paginationHelperLinkDef;

    public ILogger<LinkScopesTreeDataService> Logger { get; }

    public LinkScopesTreeDataService(ILogger<LinkScopesTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelperLinkDef
            = new TreePaginationHelper<ILinkScopeTreeNode, LinkDefClassificationTreeOptions, ITreeNode>();
    }

    private ILinkDefClassificationTree GetLinkDefClassificationTree(LinkDefClassificationTreeOptions options)
    {
        // The client options enum is converted to the wrapper enum by member name, so both enums
        // must share names or Enum.Parse throws ArgumentException.
        var apiLinkDefinitionTree = Session.Objects.CreateLinkDefClassificationTree(Enum.Parse<ApiLinkDefClassificationTreeOptions>(options.ToString()));
        return apiLinkDefinitionTree;
    }

    #region LinkableEndsTree

    /// <summary>
    /// These three fields cache the last linkable ends tree and the element id and options it was
    /// built for; the node and children lookups compare against them to decide whether to rebuild.
    /// </summary>
    private int? _elementId;
    private LinkDefClassificationTreeOptions? _linkableEndsOptions;
    private ILinkableEndsTree? _apiLinkableEndsTree;

    /// <summary>
    /// Records the cache keys first, then resolves the element through the session, throwing
    /// DataNotFoundException when it does not exist, and applies the filter only when one is given.
    /// </summary>
    private ILinkableEndsTree GetElementLinkableEndsTree(
        int elementId,
        LinkDefClassificationTreeOptions options,
        string? filterString = null)
    {
        _elementId = elementId;
        _linkableEndsOptions = options;
        // Turns the plain integer id into a wrapper identifier typed as Element before the lookup.
        var apiElementId = elementId.CreateApiIdentifier(IdentifiableObjectType.Element);
        IElement? apiElement = Session.Objects.Get<IElement>(apiElementId);
        if (apiElement == null)
        {
            throw DataNotFoundException.Element();
        }

        var apiElementLinkableEndsTree = apiElement.CreateLinkableEndsTree(Enum.Parse<ApiLinkDefClassificationTreeOptions>(options.ToString()));
        if (!string.IsNullOrEmpty(filterString))
        {
            apiElementLinkableEndsTree.Filter(filterString);
        }

        return apiElementLinkableEndsTree;
    }

    #endregion

    #region Mappers and node processors

    /// <summary>
    /// Builds the client node from a wrapper node, then sets leaf, icon, direction, system and
    /// filter-match fields; every public method in this class returns nodes produced here.
    /// </summary>
    private ILinkScopeTreeNode MapLinkScopeTreeNode(
        ITreeNode apiCurrentItem,
        string? filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name
                                          | TreeFilterOptions.Description
                                          | TreeFilterOptions.Code)
    {
        var linkScopeTreeNode = apiCurrentItem.ToLinkScopeTreeNode();
        // Leaf depends only on the wrapper node's own child count, not on whether any child would
        // survive filtering.
        linkScopeTreeNode.Leaf = apiCurrentItem.Children.Count == 0;
        switch (apiCurrentItem.NodeObject)
        {
            case ILinkDefinitionEnd linkDefinitionEnd:
                linkScopeTreeNode.IconCode = (int)LinkDataService.GetIconForLink(linkDefinitionEnd);
                // An end reports direction relative to itself. If it is the definition's Source
                // the direction is kept; otherwise ToSource and ToRelated swap. For example, a
                // ToSource definition seen from its related end becomes ToRelated. Any other
                // direction is copied by name.
                linkScopeTreeNode.Direction = linkDefinitionEnd.Definition.Direction switch
                {
                    ApiLinkDefinitionDirection.ToSource when linkDefinitionEnd.Definition.Source == linkDefinitionEnd =>
                        LinkDefinitionDirection.ToSource,
                    ApiLinkDefinitionDirection.ToSource => LinkDefinitionDirection.ToRelated,
                    ApiLinkDefinitionDirection.ToRelated when linkDefinitionEnd.Definition.Source == linkDefinitionEnd =>
                        LinkDefinitionDirection.ToRelated,
                    ApiLinkDefinitionDirection.ToRelated => LinkDefinitionDirection.ToSource,
                    _ => Enum.Parse<LinkDefinitionDirection>(linkDefinitionEnd.Definition.Direction.ToString()),
                };
                break;
            case ILinkDefinition linkDefinition:
                // A whole definition takes its icon from its Source end and copies its direction
                // by name, with no swap.
                linkScopeTreeNode.IconCode = (int)LinkDataService.GetIconForLink(linkDefinition.Source);
                linkScopeTreeNode.Direction = Enum.Parse<LinkDefinitionDirection>(linkDefinition.Direction.ToString());
                break;
            default:
                // Any other node object gets its icon from the generic icon mapper.
                linkScopeTreeNode.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem.NodeObject);
                break;
        }

        linkScopeTreeNode.IsSystemObject = apiCurrentItem.NodeObject.StorageType == ObjectStorageType.System;
        // With no filter string the node returns here, so no match flag is set by this method.
        if (string.IsNullOrEmpty(filterString))
        {
            return linkScopeTreeNode;
        }

        // The name is matched whenever a filter string is present; the Name flag in filterOptions
        // is not checked. Matching is case-insensitive under the invariant culture.
        if (linkScopeTreeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
        {
            linkScopeTreeNode.FilterConditionApply = true;
        }

        if (filterOptions.HasFlag(TreeFilterOptions.Description)
            && apiCurrentItem.NodeObject is IAbleToHaveDescription iAbleToHaveDescription)
        {
            // The description is converted to plain text before matching, so markup is not
            // searched.
            var description = iAbleToHaveDescription.Description.ToPlainText();
            if (description?.Contains(filterString, StringComparison.InvariantCultureIgnoreCase) == true)
            {
                linkScopeTreeNode.FilterConditionApply = true;
            }
        }

        // A null code counts as no match because the null-conditional result is compared with
        // true.
        if (filterOptions.HasFlag(TreeFilterOptions.Code)
            && apiCurrentItem.NodeObject is ICodeableApiObject codeable
            && codeable.Code?.Contains(filterString, StringComparison.InvariantCultureIgnoreCase) == true)
        {
            linkScopeTreeNode.FilterConditionApply = true;
        }

        return linkScopeTreeNode;
    }

    /// <summary>
    /// Set from the current user's options at the start of each classification children call and
    /// read by ProcessLinkScopesTreeNode during that call.
    /// </summary>
    private bool _viewApplicableOnly;

    /// <summary>
    /// Callback handed to the pagination helper. It reads enumerator.Current, so the helper must
    /// have advanced the enumerator first, and it increments endIndex only for nodes it actually
    /// adds.
    /// </summary>
    private void ProcessLinkScopesTreeNode(
        IEnumerator<ITreeNode> enumerator,
        List<ILinkScopeTreeNode> mappedNodes,
        string filterString,
        TreeFilterOptions filterOptions,
        ref int endIndex)
    {
        var current = enumerator.Current;
        // When the user views applicable objects only, objects marked Forbidden are dropped and do
        // not count toward endIndex.
        if (current.NodeObject is IApplicableApiObject applicableApiObject && _viewApplicableOnly &&
            applicableApiObject.Applicability == Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability.Forbidden)
        {
            return;
        }

        var item = MapLinkScopeTreeNode(current, filterString, filterOptions);
        mappedNodes.Add(item);
        endIndex++;
    }

    #endregion

    #region ILinkScopesTreeDataService

    /// <summary>
    /// Returns the classification tree root wrapped in a one-item page.
    /// </summary>
    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeAsync(
        LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinksOnly,
        string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name
                                          | TreeFilterOptions.Description
                                          | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
    {
        // The method is async only in form; the tree work below runs synchronously on the calling
        // thread.
        await Task.CompletedTask;
        var apiLinkDefinitionTree
            = _paginationHelperLinkDef.EnsureTree(
                filterString,
                filterOptions,
                options,
                GetLinkDefClassificationTree);

        var result = new PaginatedList<ILinkScopeTreeNode>
        {
            Items = []
        };
        // Paging metadata is fixed at one because the page only ever holds the root.
        result.PageNumber = 1;
        result.PageSize = 1;
        result.TotalPages = 1;
        result.TotalCount = 1;
        result.HasNextPage = false;
        result.HasPreviousPage = false;
        // The root is matched against filterString using the default filter flags, not the
        // filterOptions argument.
        result.Items.Add(MapLinkScopeTreeNode(apiLinkDefinitionTree.RootNode, filterString));
        return result;
    }

    public async Task<ILinkScopeTreeNode> GetLinkDefClassificationTreeNodeAsync(
        int objectId,
        IdentifiableObjectType typeId,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Looks nodes up in the tree for an empty filter and LinksOnly, whatever options the last
        // root or children call used.
        var apiLinkDefinitionTree
            = _paginationHelperLinkDef.EnsureTree(
                string.Empty,
                TreeFilterOptions.Name
                | TreeFilterOptions.Description
                | TreeFilterOptions.Code,
                LinkDefClassificationTreeOptions.LinksOnly,
                GetLinkDefClassificationTree);

        var apiObject = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));

        // When the object appears in several places, the first match is used; no match throws
        // DataNotFoundException.TreeItem.
        var foundNodes = apiLinkDefinitionTree.FindNodeRecursive(apiObject);
        ITreeNode? foundNode = null;
        if (foundNodes is not null && foundNodes.Count > 0)
        {
            foundNode = foundNodes[0];
        }

        if (foundNode == null)
        {
            throw DataNotFoundException.TreeItem();
        }

        // A null filter means the returned node carries no filter-match flag.
        return MapLinkScopeTreeNode(foundNode, null);
    }

    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetLinkDefClassificationTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject,
        int pageNumber,
        int pageSize,
        LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinksOnly,
        string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name
                                          | TreeFilterOptions.Description
                                          | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
        // The helper locates nodeObject, pages its children, and calls ProcessLinkScopesTreeNode
        // for each one, so applicability filtering happens inside that callback.
        var items = _paginationHelperLinkDef.ProcessTree(
            Session,
            nodeObject,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            GetLinkDefClassificationTree,
            ProcessLinkScopesTreeNode);
        return items;
    }

    #endregion

    #region ILinkableEndsDataService

    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeAsync(
        int elementId,
        string? filterString = "",
        LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinksOnly,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name
                                          | TreeFilterOptions.Description
                                          | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Always rebuilds the tree with the filter applied and replaces the cached one, which
        // later node and children calls reuse.
        _apiLinkableEndsTree = GetElementLinkableEndsTree(elementId, options, filterString);

        var result = new PaginatedList<ILinkScopeTreeNode>
        {
            Items = []
        };
        result.PageNumber = 1;
        result.PageSize = 1;
        result.TotalPages = 1;
        result.TotalCount = 1;
        result.HasNextPage = false;
        result.HasPreviousPage = false;
        result.Items.Add(
            MapLinkScopeTreeNode(
                _apiLinkableEndsTree.RootNode,
                filterString));
        return result;
    }

    public async Task<ILinkScopeTreeNode> GetElementLinkableEndsTreeNodeAsync(
        int objectId,
        IdentifiableObjectType typeId,
        int elementId,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        if (_apiLinkableEndsTree == null
            || _elementId != elementId)
        {
            // Rebuilds only when no tree is cached or the element differs. Options are not
            // compared, and a rebuilt tree uses LinksOnly with no filter.
            _apiLinkableEndsTree = GetElementLinkableEndsTree(elementId, LinkDefClassificationTreeOptions.LinksOnly);
        }

        var apiObject = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));

        var foundNodes = _apiLinkableEndsTree.FindNodeRecursive(apiObject);
        ITreeNode? foundNode = null;
        if (foundNodes is not null && foundNodes.Count > 0)
        {
            foundNode = foundNodes[0];
        }

        if (foundNode == null)
        {
            throw DataNotFoundException.TreeItem();
        }

        return MapLinkScopeTreeNode(foundNode, null);
    }

    public async Task<IPaginatedList<ILinkScopeTreeNode>> GetElementLinkableEndsTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject,
        int elementId,
        int pageNumber,
        int pageSize,
        string? filterString = "",
        LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.LinksOnly,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name
                                          | TreeFilterOptions.Description
                                          | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        _viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

        // Rebuilds when the element or options differ; the filter string is not part of the key,
        // and the rebuilt tree is unfiltered.
        if (_apiLinkableEndsTree == null || _elementId != elementId || _linkableEndsOptions != options)
        {
            _apiLinkableEndsTree = GetElementLinkableEndsTree(elementId, options);
        }

        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var foundNodes = _apiLinkableEndsTree.FindNodeRecursive(apiObject);
        // Requires exactly one match, whereas the single-node lookup accepts the first of several.
        if (foundNodes.Count != 1)
        {
            throw DataNotFoundException.TreeItem();
        }

        var foundNode = foundNodes[0];

        var mappedNodes = new List<ILinkScopeTreeNode>();
        int totalCount = foundNode.Children.Count;
        bool canGoNext = false;
        IEnumerable<ITreeNode> apiItems;
        // Both values zero means fetch everything, and so does a first page that holds all
        // children. For example, page 1 of size 20 with 15 children returns all 15 without
        // slicing.
        if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && totalCount <= pageSize) //all items
        {
            apiItems = foundNode.Children.ToList();
        }
        else
        {
            // Page numbers are one-based. For example, page 3 of size 10 starts at index 20 and
            // requests 10 items; a next page exists only if 30 is less than the child count.
            var firstItemIndex = (pageNumber - 1) * pageSize;

            apiItems = foundNode.Children.GetRange(firstItemIndex, pageSize);
            if (firstItemIndex + pageSize < totalCount)
            {
                canGoNext = true;
            }
        }

        // Unlike the classification children path, this loop keeps Forbidden objects; every child
        // in the slice is mapped.
        foreach (var apiCurrentItem in apiItems)
        {
            var mappedNode = MapLinkScopeTreeNode(apiCurrentItem, filterString, filterOptions);
            mappedNodes.Add(mappedNode);
        }

        // totalCount is the node's full child count, not the number of items on this page.
        var result = new PaginatedList<ILinkScopeTreeNode>(mappedNodes, totalCount, pageNumber, pageSize, canGoNext);
        return result;
    }

    #endregion
}
