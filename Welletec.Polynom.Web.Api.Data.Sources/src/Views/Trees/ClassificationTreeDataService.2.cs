/*
 * Exposes a session's classification tree as mapped, pageable nodes. GetClassificationTree builds
 * each tree from the session objects, records the options and filter it used, and the result is
 * stored in _apiClassificationTree. GetClassificationNodeChildrenAsync reuses that stored tree
 * when its options and filter match the last build, while the other public methods always rebuild
 * it. MapNode converts each API node, copying applicability, access right and icon, and flags
 * nodes that match the filter text. GetClassificationReferenceAsync checks a reference under a
 * lock and then delegates to GetClassificationNodeChildrenAsync.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class ClassificationTreeDataService :
    DataService<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>,
    IClassificationTreeDataService
{
    public ILogger<ClassificationTreeDataService> Logger { get; }

    private IPolynomApiEventsHub PolynomApiEventsHub { get; }

    public ClassificationTreeDataService(ILogger<ClassificationTreeDataService> logger, ISession session, IPolynomApiEventsHub polynomApiEventsHub)
        : base(session)
    {
        Logger = logger;
        PolynomApiEventsHub = polynomApiEventsHub;
    }

    /// <summary>
    /// Held by GetClassificationReferenceAsync across its tree rebuild and the children lookup it
    /// delegates to.
    /// </summary>
    private readonly object _locker = new();

    /// <summary>
    /// When true, children whose applicability is NotUsable are left out of
    /// GetClassificationNodeChildrenAsync results.
    /// </summary>
    private bool _viewApplicableOnly;
    // Кэш результатов сессии
    private IClassificationTree? _apiClassificationTree;
    /// <summary>
    /// Options, filter text and filter flags of the most recent GetClassificationTree call.
    /// GetClassificationNodeChildrenAsync compares them to decide whether the stored tree can be
    /// reused.
    /// </summary>
    private ClassificationTreeOptions _options;
    private string? _filterString;
    private TreeFilterOptions _filterOptions;

    /// <summary>
    /// Creates a fresh tree from the session on every call and records its inputs in the fields
    /// above. These records describe the stored tree only because every caller here assigns the
    /// result to _apiClassificationTree.
    /// </summary>
    private IClassificationTree GetClassificationTree(
        ClassificationTreeOptions options,
        string? filterString = null,
        TreeFilterOptions filterOptions = TreeFilterOptions.All)
    {
        var result = Session.Objects.CreateClassificationTree(options);

        _options = options;
        _filterString = filterString;
        _filterOptions = filterOptions;

        // A null or empty filter clears any filter on the new tree instead of applying one.
        if (!string.IsNullOrEmpty(filterString))
        {
            result.Filter(filterString, filterOptions);
        }
        else
        {
            result.ClearFilter();
        }

        return result;
    }

    /// <summary>
    /// Converts an API node into a view-model node. filterString and filterOptions only affect
    /// FilterConditionApply and never drop a node.
    /// </summary>
    private IClassificationTreeNode MapNode(ITreeNode apiNode, string? filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
    {
        if (apiNode == null)
        {
            throw new ArgumentNullException(nameof(apiNode));
        }

        var item = apiNode.ToClassificationTreeNode();
        item.Applicability = apiNode.NodeObject.GetApplicability();
        item.AccessRight = apiNode.GetAccessRight();
        // For nodes without children, HasObjects, Count and Leaf stay as ToClassificationTreeNode
        // set them. For a parent, HasObjects is true when its group, document group or viewpoint
        // group holds at least one entry, and Count is its number of direct children.
        if (apiNode.Children.Count > 0)
        {
            item.HasObjects = apiNode.NodeObject is IGroup group && group.Elements.Count > 0
                             || apiNode.NodeObject is IDocumentGroup docGroup && docGroup.Documents.Count > 0
                             || apiNode.NodeObject is IViewpointGroup viewPointGroup && viewPointGroup.Viewpoints.Count > 0;
            item.Count = apiNode.Children.Count;
            item.Leaf = false;
            item.Applicability = apiNode.NodeObject.GetApplicability();
        }
        item.IconCode = apiNode.GetIconCode();
        // The flag is set when the filter text occurs, ignoring case under the invariant culture,
        // in the name, or in the plain-text description or class id when that option flag is on;
        // for example, filter "pipe" marks a node named "Steel Pipe".
        if (!string.IsNullOrEmpty(filterString))
        {
            if (!string.IsNullOrEmpty(item.Name) && item.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                item.FilterConditionApply = true;
            }

            if (filterOptions.HasFlag(TreeFilterOptions.SearchInDescriptions))
            {
                var description = (apiNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    item.FilterConditionApply = true;
                }
            }

            if (filterOptions.HasFlag(TreeFilterOptions.SearchInCodes))
            {
                var classId = (apiNode.NodeObject as IAbleToHaveClassId)?.ClassId;
                if (classId != null && classId.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    item.FilterConditionApply = true;
                }
            }
        }

        return item;
    }

    /// <summary>
    /// Returns a one-item page holding only the mapped root node, with page metadata fixed at 1.
    /// Children are fetched separately through GetClassificationNodeChildrenAsync.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationTreeAsync(
        ClassificationTreeOptions options = ClassificationTreeOptions.AllAccessible,
        string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.All,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
        var result = new PaginatedList<IClassificationTreeNode>
        {
            Items = [],
            PageNumber = 1,
            PageSize = 1,
            TotalPages = 1,
            TotalCount = 1,
            HasNextPage = false,
            HasPreviousPage = false
        };
        result.Items.Add(MapNode(_apiClassificationTree.RootNode, filterString, filterOptions));

        return result;
    }

    /// <summary>
    /// Returns an empty page with all metadata at zero unless the reference is a Group-type direct
    /// child of the root. Otherwise it returns that group's children, paged by pageNumber and
    /// pageSize.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationReferenceAsync(IIdentifiableObject referenceId,
        int pageNumber,
        int pageSize,
        ClassificationTreeOptions options = ClassificationTreeOptions.AllAccessible,
        string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.All,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        lock (_locker)
        {
            _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
            var result = new PaginatedList<IClassificationTreeNode>
            {
                Items = [],
                PageNumber = 0,
                PageSize = 0,
                TotalPages = 0,
                TotalCount = 0,
                HasNextPage = false,
                HasPreviousPage = false
            };

            if (_apiClassificationTree.RootNode.Children == null || _apiClassificationTree.RootNode.Children?.Count == 0)
            {
                return result;
            }

            // Only direct children of the root are searched, and SingleOrDefault throws if two of
            // them match both the ObjectId and the Group type.
            var relatedNode = _apiClassificationTree.RootNode.Children.SingleOrDefault(x => x.NodeObject.ObjectId == referenceId.ObjectId && x.NodeObject.ObjectType == ObjectType.Group);
            if (relatedNode == null)
            {
                return result;
            }

            // Start and end indexes of 0 select page-based paging. Because the options and filter
            // equal the ones just recorded, the children lookup reuses the tree built above
            // instead of rebuilding it.
            return GetClassificationNodeChildrenAsync(referenceId, pageNumber, pageSize, 0, 0, options, filterString, filterOptions, cancellationToken).Result;
        }
    }

    /// <summary>
    /// Looks the object up in a directory tree built with a fixed set of include flags and no
    /// filter. It takes the first recursive match and throws DataNotFoundException.TreeItem when
    /// there is none.
    /// </summary>
    public async Task<IClassificationTreeNode> GetClassificationNodeAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        ITreeNode? node = null;
        const ClassificationTreeOptions options = ClassificationTreeOptions.IncludeObjects
                                                  | ClassificationTreeOptions.IncludeEquipments
                                                  | ClassificationTreeOptions.IncludeDocuments
                                                  | ClassificationTreeOptions.IsDirectory;
        var apiTree = _apiClassificationTree = GetClassificationTree(options);
        var apiObject = Session.Objects.Get(request.ToApiIdentifier());
        var apiNode = apiTree.FindNodeRecursive(apiObject);

        if (apiNode.Count > 0)
        {
            node = apiNode[0];
        }

        if (node == null)
        {
            Console.WriteLine(request);
            throw DataNotFoundException.TreeItem();
        }

        // No filter is passed, so FilterConditionApply stays as ToClassificationTreeNode set it.
        return MapNode(node, null, TreeFilterOptions.All);
    }

    /// <summary>
    /// Finds originalObject beneath parentObject in a freshly built AllAccessible tree. A missing
    /// parent node or object throws, while a missing child yields an empty ClassificationTreeNode
    /// instead of an error.
    /// </summary>
    public async Task<IClassificationTreeNode> FindNodeAsync(IIdentifiableObject parentObject, IIdentifiableObject originalObject,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var parentNode = (_apiClassificationTree = GetClassificationTree(ClassificationTreeOptions.AllAccessible)).FindNodeRecursive(
            Session.Objects.Get(parentObject.ToApiIdentifier())).FirstOrDefault();
        if (parentNode == null)
        {
            throw DataNotFoundException.TreeItem();
        }

        var originalNode = Session.Objects.Get(originalObject.ToApiIdentifier());
        if (originalNode == null)
        {
            throw DataNotFoundException.TreeItem();
        }

        var child = parentNode.FindNode(originalNode); // Если для экземпляра не нашёлся узел, попробуем найти родительскую концепцию
        if (child == null)
        {
            // Only the parent's direct children are checked here, comparing each multi-cataloged
            // item's GroupPropertyOwner with the object.
            child = parentNode.Children.FirstOrDefault(x =>
                x.NodeObject is IMultiCatalogedItem && ((IMultiCatalogedItem)x.NodeObject).GroupPropertyOwner.Equals(originalNode));
        }

        if (child == null)
        {
            return new ClassificationTreeNode();
        }

        var result = MapNode(child, null);

        return result;
    }

    /// <summary>
    /// Returns the mapped children of the tree node for nodeObject. A nonzero startIndex selects an
    /// index range; otherwise pageNumber and pageSize page the children. TotalCount is the full
    /// child count, taken before any nodes are skipped.
    /// </summary>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetClassificationNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, int startIndex,
        int endIndex, ClassificationTreeOptions options = ClassificationTreeOptions.AllAccessible, string? filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.All,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Rebuilds only when no tree is stored or the options, filter text or filter flags differ
        // from the last build. A null filter after an empty-string one also counts as different.
        if (_apiClassificationTree == null
            || options != _options
            || filterString != _filterString
            || filterOptions != _filterOptions)
        {
            _apiClassificationTree = GetClassificationTree(options, filterString, filterOptions);
        }

        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var apiNode = _apiClassificationTree.FindNodeRecursive(apiObject);
        ITreeNode? parentTreeNode;
        switch (apiObject)
        {
            // For a multi-cataloged item, the parent is the node of its default location, found
            // via FindNode, and the recursive matches in apiNode are not used.
            case IMultiCatalogedItem multiCatalogedItem:
            {
                parentTreeNode = _apiClassificationTree.FindNode(multiCatalogedItem.GetDefaultLocation());
                if (parentTreeNode == null)
                {
                    throw DataNotFoundException.TreeItem();
                }

                break;
            }
            default:
            {
                // Any other object must appear exactly once in the tree; zero or several matches
                // throw.
                if (apiNode.Count != 1)
                {
                    throw DataNotFoundException.TreeItem();
                }
                else
                {
                    parentTreeNode = apiNode[0];
                }

                break;
            }
        }

        var result = new List<IClassificationTreeNode>();
        IReadOnlyList<ITreeNode> items;
        var defaultCount = parentTreeNode.Children.Count;
        var hasNextPage = false;
        if (startIndex != 0)
        {
            // startIndex is one-based: startIndex 5 with endIndex 8 reads GetRange(4, 4), the
            // fifth to eighth children. With endIndex 0, the count passed is the total child
            // count.
            items = endIndex == 0 ? parentTreeNode.Children.GetRange(startIndex - 1, defaultCount) : parentTreeNode.Children.GetRange(startIndex - 1, endIndex - startIndex + 1);
        }
        else if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && defaultCount <= pageSize)
        {
            // Taken when both page values are 0, or on page 1 when every child fits, for example 7
            // children with pageSize 10.
            items = parentTreeNode.Children.ToList();
        }
        else
        {
            // Page 3 of size 10 skips 20 children and reads 10. hasNextPage is true only when 30
            // is less than the child count.
            var skipCount = (pageNumber - 1) * pageSize;
            items = parentTreeNode.Children.GetRange(skipCount, pageSize);
            if (skipCount + pageSize < defaultCount)
            {
                hasNextPage = true;
            }
        }

        // Null nodes and nodes without an object are skipped, so a page can hold fewer items than
        // it requested.
        foreach (var node in items)
        {
            if (node == null || node.NodeObject == null)
            {
                continue;
            }

            if (node.NodeObject is IApplicableApiObject applicable)
            {
                // NotUsable items are dropped only while _viewApplicableOnly is on.
                if (applicable == null || _viewApplicableOnly && applicable.Applicability == Welletec.Polynom.Api.Applicability.NotUsable)
                {
                    continue;
                }
            }

            var item = MapNode(node, filterString, filterOptions);
            result.Add(item);
        }

        // hasNextPage can only be true when the page-based branch above ran.
        return new PaginatedList<IClassificationTreeNode>(result, defaultCount, pageNumber, pageSize, hasNextPage);
    }
}
