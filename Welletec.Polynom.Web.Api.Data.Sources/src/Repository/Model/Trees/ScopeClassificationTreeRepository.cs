/*
 * Builds a classification tree over a set of scopes through the session and maps its nodes into
 * paginated classification-tree results. A private builder resolves scope identifiers to API scope
 * objects, creates the tree and applies an optional text filter; a private mapper turns API tree
 * nodes into result nodes and marks the ones that match the filter. The built tree is kept in one
 * field and shared by the public methods. The root query always rebuilds it, while the single-node
 * and children queries build it only when nothing is stored yet and otherwise reuse it, whatever
 * scopes they are given.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

/// <summary>
/// Репозиторий ScopeClassificationTree.
/// </summary>
public class ScopeClassificationTreeRepository : Repository<TreeNode>, IScopeClassificationTreeRepository
{
    /// <summary>
    /// Логгер.
    /// </summary>
    public ILogger<ScopeClassificationTreeRepository> Logger { get; }

    /// <summary>
    /// Tree shared between calls; it stays null until the first public call builds it, and later
    /// calls may reuse a tree built from other scopes or filters.
    /// </summary>
    private IScopeClassificationTree _scopeClassificationTree = null!;

    /// <summary>
    /// Ctor.
    /// </summary>
    public ScopeClassificationTreeRepository(ILogger<ScopeClassificationTreeRepository> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    private IScopeClassificationTree GetScopeClassificationTree(List<IScopeData> scopes, ClassificationTreeOptions options, string? filterString = null)
    {
        List<IPropertyOwnerScope> apiPropertyOwnerScopes = new();
        // Scopes without an identifier are skipped, so they add nothing to the tree.
        var identifiableObjectsScopes = scopes.Where(i => i.Identifier.HasValue).Select(i => i.Identifier!.Value).ToList();
        foreach (var scope in identifiableObjectsScopes)
        {
            // A link definition end contributes the scope it finally points to, not itself.
            if (scope.TypeId == IdentifiableObjectType.LinkDefinitionEnd)
            {
                var link = Session.Objects.Get<ILinkDefinitionEnd>(scope.ToApiIdentifier()) ??
                           throw DataNotFoundException.LinkDefinitionEnd();
                apiPropertyOwnerScopes.Add(link.FinalScope);
            }
            else
            {
                var itemScope = Session.Objects.Get<IPropertyOwnerScope>(scope.ToApiIdentifier()) ??
                          throw DataNotFoundException.PropertyOwnerScope();
                apiPropertyOwnerScopes.Add(itemScope);
            }
        }

        // The tree is created from the resolved scopes in the order the input listed them.
        var scopeClassificationTree = Session.Objects.CreateScopeClassificationTree(apiPropertyOwnerScopes, options);

        if (!string.IsNullOrEmpty(filterString))
        {
            // Filtering acts on the tree itself, so a stored tree keeps this filter for later
            // callers that reuse it.
            scopeClassificationTree.Filter(filterString);
        }

        return scopeClassificationTree;
    }

    private IClassificationTreeNode MapTreeNode(Welletec.Polynom.Api.ITreeNode apiCurrentItem, string? filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description)
    {
        var node = ClassificationTreeNodeMapper.ToClassificationTreeNode(apiCurrentItem);
        // A node counts as a leaf only when its API node has no children at this point.
        node.Leaf = apiCurrentItem.Children.Count == 0;
        node.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem);
        if (!string.IsNullOrEmpty(filterString))
        {
            // Name matching runs whenever a filter string is given, whatever the flags say;
            // description and code are checked only when their flags are set. Any one match marks
            // the node.
            if (!string.IsNullOrEmpty(node.Name) && node.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }
            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // Descriptions are compared as plain text, and objects that cannot have a
                // description are skipped.
                string? description = (apiCurrentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    node.FilterConditionApply = true;
                }
            }
            if (filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                string? code = (apiCurrentItem.NodeObject as ICodeableApiObject)?.Code;
                if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    node.FilterConditionApply = true;
                }
            }
        }
        return node;
    }

    /// <inheritdoc/>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeAsync(List<IScopeData> scopes, string filterString,
        ClassificationTreeOptions options = ClassificationTreeOptions.Deep | ClassificationTreeOptions.LinkInfo | ClassificationTreeOptions.ShowLinkNames,
        TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
        CancellationToken cancellationToken = default)
    {
        // The session work is synchronous, so it runs on the thread pool; the token can only stop
        // it before it starts.
        return await Task.Run(() =>
        {
            _scopeClassificationTree = GetScopeClassificationTree(scopes, options, filterString);
            var result = new PaginatedList<IClassificationTreeNode>
            {
                Items = new List<IClassificationTreeNode>()
            };
            // The result is a fixed single page holding only the root node; children are fetched
            // separately.
            result.PageNumber = 1;
            result.PageSize = 1;
            result.TotalPages = 1;
            result.TotalCount = 1;
            result.HasNextPage = false;
            result.HasPreviousPage = false;

            result.Items.Add(MapTreeNode(_scopeClassificationTree.RootNode, filterString, filterOptions));


            return result;
        }, cancellationToken);
    }


    /// <inheritdoc/>
    public async Task<IClassificationTreeNode?> GetScopeClassificationTreeNodeAsync(List<IScopeData> scopes,
        IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Reuses the stored tree if one exists; otherwise builds one with the default options
            // and no filter.
            _scopeClassificationTree ??= GetScopeClassificationTree(scopes, ClassificationTreeOptions.Deep | ClassificationTreeOptions.LinkInfo |
                                                                     ClassificationTreeOptions.ShowLinkNames);
            var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
            var itemsInTree = _scopeClassificationTree.FindNodeRecursive(apiObject);

            Welletec.Polynom.Api.ITreeNode? findItemInTree = null;
            // When the object appears in several places in the tree, the first match is used.
            if (itemsInTree is not null && itemsInTree.Count > 0)
            {
                findItemInTree = itemsInTree[0];
            }

            if (findItemInTree is null)
            {
                throw DataNotFoundException.TreeItem();
            }

            // No filter string is passed, so the returned node is never marked as a filter match.
            return MapTreeNode(findItemInTree, null);
        }, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, List<IScopeData> scopes, int pageNumber, int pageSize,
        string filterString = "",
        ClassificationTreeOptions options = ClassificationTreeOptions.Deep | ClassificationTreeOptions.LinkInfo | ClassificationTreeOptions.ShowLinkNames,
        TreeFilterOptions filterOptions = TreeFilterOptions.Code | TreeFilterOptions.Name | TreeFilterOptions.Description,
        CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // The filter and options apply only if this call builds the tree; a stored tree keeps
            // its own.
            _scopeClassificationTree ??= GetScopeClassificationTree(scopes, options, filterString);
            var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());

            var items = _scopeClassificationTree.FindNodeRecursive(apiObject);
            // Exactly one match is required here, unlike the single-node lookup, which accepts
            // several.
            if (items.Count != 1)
            {
                throw DataNotFoundException.TreeItem();
            }

            var item = items[0];

            var nodes = new List<IClassificationTreeNode>();

            IReadOnlyList<Welletec.Polynom.Api.ITreeNode> findItem;
            var total = item.Children.Count;
            var hasNextPage = false;

            // Zero page number and zero page size, or a first page large enough for all children,
            // return every child. For example, page 1 with size 10 and 7 children returns all 7.
            if (pageNumber == 0 && pageSize == 0 || pageNumber == 1 && total <= pageSize) // Возвращаем всё
            {
                findItem = item.Children.ToList();
            }
            else
            {
                // Page numbers start at 1. For example, page 3 with size 10 gives offset 20 and
                // takes children 20 to 29; there is a next page only if more than 30 children
                // exist.
                var offset = (pageNumber - 1) * pageSize;
                findItem = item.Children.GetRange(offset, pageSize);
                if (offset + pageSize < total)
                {
                    hasNextPage = true;
                }
            }

            foreach (var childItem in findItem)
            {
                var node = MapTreeNode(childItem, filterString, filterOptions);
                nodes.Add(node);
            }

            // The total is the parent's child count, not the page count, and the page number and
            // size are returned as requested.
            return new PaginatedList<IClassificationTreeNode>(nodes, total, pageNumber, pageSize, hasNextPage);
        }, cancellationToken);
    }
}
