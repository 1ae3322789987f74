/*
 * Builds a classification tree from the API session, optionally narrowed to one effective scope
 * and a name filter, and returns its nodes as mapped tree-node models.
 * GetScopeClassificationTreeAsync builds the tree, keeps it in a field and returns only its root
 * as a one-item page. The node and children requests then look objects up in that stored tree. The
 * stored tree is state shared across calls on the same instance: the node request fails if no tree
 * exists yet, while the children request builds one from its own parameters. Each returned node
 * passes through MapTreeNode, which sets the leaf flag, icon, access right and filter-match flag.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

using Microsoft.Extensions.Logging;

using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Client.Enums.TreeFilterOptions;
using ObjectTypes = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees.Scope;

/// <summary>
/// Сервис для работы с деревом классификации области действия.
/// </summary>
public class ScopeClassificationTreeDataService : Data.DataService<TreeNode>, IScopeClassificationTreeDataService
{
    #region Private fields
    
    /// <summary>
    /// Most recently built tree. It is replaced on every GetScopeClassificationTreeAsync call and
    /// read by the node and children requests.
    /// </summary>
    private IClassificationTree _apiScopeClassificationTree;

    #endregion
    #region Public fields

    /// <summary>
    /// Получить объект логгирования.
    /// </summary>
    public ILogger<ScopeClassificationTreeDataService> Logger { get; }

    #endregion
    #region Constructors

    /// <summary>
    /// Создает экземпляр класса <see cref="ScopeClassificationTreeDataService"/>.
    /// </summary>
    /// <param name="logger"> Объект логгирования. </param>
    /// <param name="session"> Сессия соединения с API. </param>
    public ScopeClassificationTreeDataService(ILogger<ScopeClassificationTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    #endregion
    #region Private methods

    /// <summary>
    /// A non-empty scope list is merged into a single effective scope that restricts the tree,
    /// while a null or empty list gives the unscoped tree. The options value is cast across enums,
    /// so the two enums must share numeric values. Filtering here matches on name only.
    /// </summary>
    private IClassificationTree GetScopeClassificationTree(List<IScopeData> scopes, ClassificationTreeOptions options,
        string filterString = null, bool useLinkInstance = false)
    {
        IClassificationTree apiClassificationTree;

        if (scopes is { Count: > 0 })
        {
            var effectiveScope = FilterScopeBuilder.BuildEffectiveScope(Session, scopes, useLinkInstance);
            apiClassificationTree = Session.Objects.CreateScopeClassificationTree([effectiveScope], (Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);
        }
        else
        {
            apiClassificationTree = Session.Objects.CreateClassificationTree((Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationTreeOptions)options);
        }

        if (!string.IsNullOrEmpty(filterString))
        {
            apiClassificationTree.Filter(filterString, Welletec.Polynom.Wrapper.FullMdm.Enums.TreeFilterOptions.Name);
        }

        return apiClassificationTree;
    }

    /// <summary>
    /// Leaf is true when the source node has no children. With a non-empty filter, the name is
    /// always tested, and description and code are tested only when their flags are set. Each test
    /// is a case-insensitive substring match: filter "bolt" against name "Hex Bolt M8" sets
    /// FilterConditionApply. A failed test never resets the flag.
    /// </summary>
    private IClassificationTreeNode MapTreeNode(ITreeNode apiCurrentItem, string filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.All)
    {
        var currentNode = Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView.ClassificationTreeNodeMapper.ToClassificationTreeNode(apiCurrentItem);
        currentNode.Leaf = apiCurrentItem.Children.Count == 0;
        currentNode.IconCode = HaveIconMapper.GetIconCode(apiCurrentItem);
        currentNode.AccessRight = AccessRightsMapper.GetAccessRight(apiCurrentItem);

        if (!string.IsNullOrEmpty(filterString))
        {
            if (!string.IsNullOrEmpty(currentNode.Name) && currentNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                currentNode.FilterConditionApply = true;
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // Objects that cannot have a description yield null here and are skipped; the
                // description is converted to plain text before matching.
                var description = (apiCurrentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentNode.FilterConditionApply = true;
                }
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                var code = (apiCurrentItem.NodeObject as ICodeableApiObject)?.Code;
                if (code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentNode.FilterConditionApply = true;
                }
            }
        }

        return currentNode;
    }

    #endregion
    #region Public methods

    /// <inheritdoc cref="IScopeClassificationTreeDataService.GetFilterItemsAsync"/>
    public async Task<IGetFilterItemsResponse> GetFilterItemsAsync(IScopeClassificationFilterItemsRequest request, CancellationToken cancellationToken)
    {
        // The work is synchronous, so the returned task is already complete; the cancellation
        // token is not consulted.
        await Task.CompletedTask;

        // Filter items are computed directly from the request scopes, passing default as the third
        // argument.
        return FilterScopeBuilder.GetFilterItems(Session, request.Scopes, default);
    }

    /// <inheritdoc cref="IScopeClassificationTreeDataService.GetScopeClassificationTreeAsync"/>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeAsync(IScopeClassificationTreeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Overwrites the stored tree, so later node and children requests on this instance resolve
        // against this tree.
        _apiScopeClassificationTree = GetScopeClassificationTree(
            request.Scopes,
            request.Options,
            request.FilterString,
            request.UseLinkInstance);

        var nodes = new PaginatedList<IClassificationTreeNode>
        {
            Items = new List<IClassificationTreeNode>()
        };

        // The page metadata describes exactly one item because only the root node is returned.
        nodes.PageNumber = 1;
        nodes.PageSize = 1;
        nodes.TotalPages = 1;
        nodes.TotalCount = 1;
        nodes.HasNextPage = false;
        nodes.HasPreviousPage = false;

        // Only the root is mapped, with default options, so name, description and code are all
        // matched against the filter.
        nodes.Items.Add(MapTreeNode(_apiScopeClassificationTree.RootNode, request.FilterString));

        return nodes;
    }

    /// <inheritdoc cref="IScopeClassificationTreeDataService.GetScopeClassificationTreeNodeAsync"/>
    public async Task<IClassificationTreeNode> GetScopeClassificationTreeNodeAsync(IScopeClassificationNodeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // A tree must already have been built by GetScopeClassificationTreeAsync or a children
        // request on this instance.
        if (_apiScopeClassificationTree == null)
        {
            throw Exceptions.DataNotFoundException.TreeItem();
        }

        // The request identifier is resolved to a live API object because the tree search works on
        // objects, not identifiers.
        var apiCurrentItem = Session.Objects.Get(request.NodeObject.ToApiIdentifier());

        if (apiCurrentItem == null)
        {
            throw Exceptions.DataNotFoundException.TreeItem();
        }

        // If the object occurs at several places in the tree, the first match is used.
        var treeNodes = _apiScopeClassificationTree.FindNodeRecursive(apiCurrentItem);
        ITreeNode treeNode = null;

        if (treeNodes is { Count: > 0 })
        {
            treeNode = treeNodes[0];
        }

        if (treeNode == null)
        {
            throw Exceptions.DataNotFoundException.TreeItem();
        }

        // A null filter leaves FilterConditionApply as the mapper set it.
        return MapTreeNode(treeNode, null, TreeFilterOptions.All);
    }

    /// <inheritdoc cref="IScopeClassificationTreeDataService.GetScopeClassificationTreeNodeChildrenAsync"/>
    public async Task<IPaginatedList<IClassificationTreeNode>> GetScopeClassificationTreeNodeChildrenAsync(
        IScopeClassificationNodeChildrenRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The tree is built from this request only when none exists; an existing tree is reused
        // even if this request carries other scopes or filter.
        if (_apiScopeClassificationTree == null)
        {
            _apiScopeClassificationTree = GetScopeClassificationTree(
                request.Scopes,
                request.Options,
                request.FilterString,
                request.UseLinkInstance);
        }

        var apiCurrentItemNode = Session.Objects.Get(request.ParentNodeObject.ToApiIdentifier());
        if (apiCurrentItemNode == null)
        {
            throw Exceptions.DataNotFoundException.TreeItem();
        }

        // Assembler objects are not expanded here: an empty page with a total of 0 is returned.
        if (apiCurrentItemNode.ObjectType == ObjectTypes.Assembler)
        {
            return new PaginatedList<IClassificationTreeNode>(new List<IClassificationTreeNode>(), 0, request.PageNumber, request.PageSize); // представление служит для работы с сборочной единицей
        }

        ITreeNode treeNodeFound = null;

        // The root is compared first, so requests for it skip the recursive search.
        if (_apiScopeClassificationTree.RootNode.NodeObject == apiCurrentItemNode)
        {
            treeNodeFound = _apiScopeClassificationTree.RootNode;
        }
        else
        {
            var foundNodes = _apiScopeClassificationTree.FindNodeRecursive(apiCurrentItemNode);
            if (foundNodes.Count > 0)
            {
                treeNodeFound = foundNodes[0];
            }
        }

        if (treeNodeFound == null)
        {
            throw Exceptions.DataNotFoundException.TreeItem();
        }

        var list = new List<IClassificationTreeNode>();
        // The total count is taken before slicing, so the response reports all children, not the
        // page size.
        var allItemsCount = treeNodeFound.Children.Count;
        var hasNext = false;
        IReadOnlyList<ITreeNode> treeNodes;

        // Explicit indices take precedence over page parameters and are 1-based and inclusive:
        // StartIndex 3 with EndIndex 5 becomes GetRange(2, 3), which is children three to five.
        if (request.StartIndex != 0)
        {
            if (request.EndIndex == 0)
            {
                treeNodes = treeNodeFound.Children.GetRange(request.StartIndex - 1, allItemsCount);
            }
            else
            {
                treeNodes = treeNodeFound.Children.GetRange(request.StartIndex - 1, request.EndIndex - request.StartIndex + 1);
            }
        }
        else
        {
            // Page 0 with size 0 means return everything, and so does a first page large enough to
            // hold all children; hasNext stays false in both cases.
            if ((request.PageNumber == 0 && request.PageSize == 0)
                || (request.PageNumber == 1 && allItemsCount <= request.PageSize))
            {
                treeNodes = treeNodeFound.Children.ToList();
            }
            else
            {
                // PageNumber 3 with PageSize 10 gives offset 20, which is children 21 to 30. With
                // 35 children, 30 < 35 sets hasNext; with exactly 30 it stays false.
                var offsetFromTheFirst = (request.PageNumber - 1) * request.PageSize;
                treeNodes = treeNodeFound.Children.GetRange(offsetFromTheFirst, request.PageSize);

                if (offsetFromTheFirst + request.PageSize < allItemsCount)
                {
                    hasNext = true;
                }
            }
        }

        // Each child is mapped with the request filter and all match options, so a child's flag
        // shows whether it matches by name, description or code.
        foreach (var apiChildNode in treeNodes)
        {
            var node = MapTreeNode(apiChildNode, request.FilterString, TreeFilterOptions.All);
            list.Add(node);
        }

        // hasNext is only ever set by the page-number branch; index-based requests always report
        // false.
        return new PaginatedList<IClassificationTreeNode>(list, allItemsCount, request.PageNumber, request.PageSize, hasNext);
    }

    #endregion
}
