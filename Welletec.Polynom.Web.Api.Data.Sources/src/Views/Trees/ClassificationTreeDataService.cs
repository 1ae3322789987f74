/*
 * Serves a classification tree from the session's object model as mapped API nodes with paged
 * child lists. Each tree is built by Session.Objects.CreateClassificationTree, which applies or
 * clears a text filter. Trees built through GetClassificationTree are cached in
 * _apiClassificationTree, together with the options and filter used to build them.
 * GetClassificationNodeChildrenAsync reuses that cached tree only while all three parameters
 * match, and rebuilds it otherwise. Single-node lookups build a throwaway tree and leave the cache
 * untouched. MapNode converts wrapper nodes and flags those whose name, description or class
 * identifier contain the filter string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class ClassificationTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode>, IClassificationTreeDataService
{
    /// <summary>
    /// When true, children whose applicability is Forbidden are skipped while building child pages.
    /// </summary>
    private bool _viewApplicableOnly;
    /// <summary>
    /// Cached tree shared by the paging methods and FindClassificationTreeNode; each call to
    /// GetClassificationTree replaces it.
    /// </summary>
    private IClassificationTree _apiClassificationTree;
    /// <summary>
    /// These three fields record the parameters the cached tree was built with;
    /// GetClassificationNodeChildrenAsync compares against them to decide whether to rebuild.
    /// </summary>
    private ClassificationTreeOptions _options;
    private string _filterString;
    private TreeFilterOptions _filterOptions;

    public ILogger<ClassificationTreeDataService> Logger { get; }

    private IPolynomApiEventsHub PolynomApiEventsHub { get; }

    /// <summary>
    /// Taken only by GetClassificationReferenceAsync, around its rebuild and the nested child
    /// request.
    /// </summary>
    private readonly object _locker = new object();

    public ClassificationTreeDataService(ILogger<ClassificationTreeDataService> logger, ISession session, IPolynomApiEventsHub polynomApiEventsHub) : base(session)
    {
        Logger = logger;
        PolynomApiEventsHub = polynomApiEventsHub;
    }

    /// <summary>
    /// The parameters are recorded only after the build returns, and callers assign the cache
    /// afterwards. So if the build throws, both the cache and the recorded parameters still
    /// describe the previous tree.
    /// </summary>
    private IClassificationTree GetClassificationTree(ClassificationTreeOptions options, string filterString = null, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        var result = BuildClassificationTree(options, filterString, filterOptions);

        _options = options;
        _filterString = filterString;
        _filterOptions = filterOptions;
        return result;
    }

    /// <summary>
    /// Builds an uncached tree. The enum casts convert by underlying numeric value, so the API and
    /// wrapper enums must keep matching values.
    /// </summary>
    private IClassificationTree BuildClassificationTree(ClassificationTreeOptions options, string filterString = null, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        var result = Session.Objects.CreateClassificationTree((Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);

        // A null or empty filter clears any filter instead of applying one.
        if (!string.IsNullOrEmpty(filterString))
        {
            result.Filter(filterString, (Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions)filterOptions);
        }
        else
        {
            result.ClearFilter();
        }

        return result;
    }

    /// <summary>
    /// FilterConditionApply is only ever set to true here and is never reset, so a node that
    /// matches on any enabled field stays flagged. Matching is a case-insensitive substring test:
    /// with filter "pump", a node named "Centrifugal Pump" is flagged.
    /// </summary>
    private IClassificationTreeNode MapNode(ITreeNode apiNode, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        if (apiNode == null)
            throw new ArgumentNullException(nameof(apiNode));

        var treeNode = ClassificationTreeNodeMapper.ToClassificationTreeNode(apiNode);
        treeNode.Applicability = HaveApplicabilityMapper.GetApplicability(apiNode.NodeObject);
        treeNode.AccessRight = AccessRightsMapper.GetAccessRight(apiNode);
        treeNode.IconCode = HaveIconMapper.GetIconCode(apiNode);

        if (!string.IsNullOrEmpty(filterString))
        {
            // The name is checked whenever a filter is given; the description and class identifier
            // are checked only when their flags are set.
            if (!string.IsNullOrEmpty(treeNode.Name) && treeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                treeNode.FilterConditionApply = true;
            }
            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // Objects that cannot have a description yield null here and are skipped.
                var description = (apiNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }
            }
            if (filterOptions.HasFlag(TreeFilterOptions.ClassIdentifier))
            {
                var externalId = (apiNode.NodeObject as IAbleToHaveClassId)?.ClassId;
                if (externalId != null && externalId.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }
            }
        }

        return treeNode;
    }

    /// <summary>
    /// Returns a one-item page that holds only the mapped root node, with every pagination field
    /// fixed at 1. It replaces the cached tree without taking _locker.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationTreeAsync(ClassificationTreeOptions options = ClassificationTreeOptions.Default, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
        IPaginatedList<IClassificationTreeNode> result = new PaginatedList<IClassificationTreeNode>()
        {
            Items = new List<IClassificationTreeNode>(),
            PageNumber = 1,
            PageSize = 1,
            TotalPages = 1,
            TotalCount = 1,
            HasNextPage = false,
            HasPreviousPage = false,
        };

        result.Items.Add(MapNode(_apiClassificationTree.RootNode, filterString, filterOptions));

        return result;
    }

    /// <summary>
    /// Looks among the root's direct children for a classification reference group with the given
    /// id. A zero-filled empty page is returned when there are no children or no match. Otherwise
    /// the method delegates to GetClassificationNodeChildrenAsync in page mode, with startIndex 0.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReferenceAsync(IIdentifiableObject referenceId, int pageNumber, int pageSize, ClassificationTreeOptions options = ClassificationTreeOptions.Default,
        string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        lock (_locker)
        {
            _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
            IPaginatedList<IClassificationTreeNode> nullResult = new PaginatedList<IClassificationTreeNode>()
            {
                Items = new List<IClassificationTreeNode>(),
                PageNumber = 0,
                PageSize = 0,
                TotalPages = 0,
                TotalCount = 0,
                HasNextPage = false,
                HasPreviousPage = false,
            };

            // Covers both a null child list and an empty one.
            if (_apiClassificationTree.RootNode.Children == null || _apiClassificationTree.RootNode.Children?.Count == 0)
            {
                return nullResult;
            }
            else
            {
                // SingleOrDefault throws if two direct children match the same id and type.
                var referenceApiObject = _apiClassificationTree.RootNode.Children.SingleOrDefault(x => x.NodeObject.ObjectId == referenceId.ObjectId && x.NodeObject.ObjectType == ObjectType.ClassificationReferenceGroup);

                if (referenceApiObject == null)
                {
                    return nullResult;
                }
                else
                {
                    // The callee awaits only a completed task, so .Result returns synchronously
                    // inside the lock. It also reuses the tree just built, because the parameters
                    // match.
                    return GetClassificationNodeChildrenAsync(referenceId, pageNumber, pageSize, 0, 0, options, filterString, filterOptions, cancellationToken).Result;
                }
            }
        }
    }

    /// <summary>
    /// Builds an unfiltered tree with references and tags and takes the first node holding the
    /// requested object. It throws DataNotFoundException when there is none. Passing a null filter
    /// leaves FilterConditionApply untouched.
    /// </summary>
    public async Task<IClassificationTreeNode> GetClassificationNodeAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        ITreeNode apiNode = null;
        var options = ClassificationTreeOptions.Default | ClassificationTreeOptions.ClassificationReference | ClassificationTreeOptions.Tags;
        var apiTree = BuildClassificationTree(options);
        var apiObject = Session.Objects.Get(request.ToApiIdentifier());
        var foundedNode = apiTree.FindNodeRecursive(apiObject);
        if (foundedNode.Count > 0)
            apiNode = foundedNode[0];
        if (apiNode == null)
        {
            Console.WriteLine(request);
            throw DataNotFoundException.TreeItem();
        }
        else
            return MapNode(apiNode, null);
    }

    /// <summary>
    /// Has two paging modes. A non-zero startIndex selects a 1-based inclusive range: startIndex 3,
    /// endIndex 5 takes positions 2 to 4, a count of 3. Otherwise pageNumber and pageSize select a
    /// page.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, int startIndex, int endIndex, ClassificationTreeOptions options = ClassificationTreeOptions.Default
        , string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Any difference in options or filter rebuilds the cache, so a node resolved earlier
        // against a different filter is looked up in the new tree.
        if ((_apiClassificationTree == null) || (options != _options) || (filterString != _filterString) || (filterOptions != _filterOptions))
        {
            _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
        }

        var nodeApiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var apiNode = ResolveClassificationTreeNode(nodeApiObject, options, filterString, filterOptions);
        List<IClassificationTreeNode> resultList = new();
        IReadOnlyList<ITreeNode> items;
        // Counts every child before null and applicability skipping, so the returned page can hold
        // fewer items than this total suggests.
        int totalCount = apiNode.Children.Count;
        bool hasNextPage = false;
        if (startIndex != 0)
        {
            if (endIndex == 0)
            {
                items = apiNode.Children.GetRange(startIndex - 1, totalCount);
            }
            else
            {
                items = apiNode.Children.GetRange(startIndex - 1, endIndex - startIndex + 1);
            }
        }
        else if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && totalCount <= pageSize)
        {
            items = apiNode.Children.ToList();
        }
        else
        {
            // Page 3 with size 10 starts at index 20. hasNextPage is true only when 30 is less
            // than totalCount.
            int pageStartRangeIndex = (pageNumber - 1) * pageSize;
            items = apiNode.Children.GetRange(pageStartRangeIndex, pageSize);
            if (pageStartRangeIndex + pageSize < totalCount)
            {
                hasNextPage = true;
            }
        }

        foreach (var item in items)
        {
            // Null items, and items without an object, are dropped without counting against the
            // page.
            if (item != null && item.NodeObject != null)
            {
                if (item.NodeObject is IApplicableApiObject applicableObject)
                {
                    if (_viewApplicableOnly && applicableObject.Applicability == Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability.Forbidden)
                        continue;
                }
                var node = MapNode(item, filterString, filterOptions);
                resultList.Add(node);
            }
        }

        return new PaginatedList<IClassificationTreeNode>(resultList, totalCount, pageNumber, pageSize, hasNextPage);
    }

    /// <summary>
    /// Returns null for a null object or when no node is found. Multi-cataloged items always
    /// resolve to the node at their default location, even when the recursive search found other
    /// matches.
    /// </summary>
    private ITreeNode FindClassificationTreeNode(IApiObject nodeApiObject)
    {
        if (nodeApiObject == null)
            return null;

        var nodes = _apiClassificationTree.FindNodeRecursive(nodeApiObject);
        if (nodeApiObject is IMultiCatalogedItem multiCatalogedItem)
        {
            return _apiClassificationTree.FindNode(multiCatalogedItem.GetDefaultLocation());
        }
        else if (nodes.Count == 1)
        {
            return nodes[0];
        }
        else if (nodes.Count > 1)
        {
            Logger.LogWarning(
                "Объект {ObjectId} (тип {TypeId}) найден в дереве классификации {Count} раз; используется первое вхождение.",
                nodeApiObject.ObjectId,
                nodeApiObject.ObjectType,
                nodes.Count);
            return nodes[0];
        }

        return null;
    }

    /// <summary>
    /// Tries the cached tree first, then rebuilds once with the given parameters and retries. It
    /// throws DataNotFoundException if the node is still missing. A null object skips both lookups,
    /// so it always leads to a rebuild and then the exception.
    /// </summary>
    private ITreeNode ResolveClassificationTreeNode(IApiObject nodeApiObject, ClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions)
    {
        if (nodeApiObject != null)
        {
            var found = FindClassificationTreeNode(nodeApiObject);
            if (found != null)
                return found;
        }

        Logger.LogWarning(
            "Узел дерева классификации {ObjectId} (тип {TypeId}) не найден в кэшированном дереве (options: {Options}, filterString: {FilterString}, filterOptions: {FilterOptions}); дерево пересобирается.",
            nodeApiObject?.ObjectId,
            nodeApiObject?.ObjectType,
            (int)options,
            filterString ?? string.Empty,
            (int)filterOptions);

        // Replaces both the cache and the recorded parameters, which later calls will compare
        // against.
        _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);

        if (nodeApiObject != null)
        {
            var found = FindClassificationTreeNode(nodeApiObject);
            if (found != null)
                return found;
        }

        Logger.LogWarning(
            "Узел дерева классификации {ObjectId} (тип {TypeId}) не найден в дереве и после пересборки (options: {Options}, filterString: {FilterString}, filterOptions: {FilterOptions}).",
            nodeApiObject?.ObjectId,
            nodeApiObject?.ObjectType,
            (int)options,
            filterString ?? string.Empty,
            (int)filterOptions);

        throw DataNotFoundException.TreeItem();
    }

    /// <summary>
    /// Builds an uncached default tree and finds the parent object's first occurrence. It then
    /// searches that subtree for the original object. If the parent or the original object cannot
    /// be resolved, it throws. If nothing matches, it returns an empty ClassificationTreeNode
    /// rather than throwing.
    /// </summary>
    public async Task<IClassificationTreeNode> FindNodeAsync(IIdentifiableObject parentObject, IIdentifiableObject originalObject, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var rootTree = BuildClassificationTree(ClassificationTreeOptions.Default).FindNodeRecursive(Session.Objects.Get(parentObject.ToApiIdentifier()));
        var rootNode = rootTree.Count > 0 ? rootTree[0] : null;

        if (rootNode == null)
            throw DataNotFoundException.TreeItem();

        var originalNode = Session.Objects.Get(originalObject.ToApiIdentifier());
        if (originalNode == null)
            throw DataNotFoundException.TreeItem();

        var foundNode = rootNode.FindNode(originalNode);

        // Fallback for copies: a direct child that is a multi-cataloged item whose
        // GroupPropertyOwner equals the original object.
        if (foundNode == null)
            foundNode = rootNode.Children.FirstOrDefault(child => child.NodeObject is IMultiCatalogedItem && (child.NodeObject as IMultiCatalogedItem).GroupPropertyOwner.Equals(originalNode));

        return foundNode != null ? MapNode(foundNode, null) : new ClassificationTreeNode();
    }
}
