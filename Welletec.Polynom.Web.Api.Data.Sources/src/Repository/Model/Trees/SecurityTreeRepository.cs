/*
 * Serves the session's security tree as mapped tree nodes: the root's children, one node found by
 * its object, or a page of a node's children. Each public method runs on the thread pool through
 * Task.Run and gets the tree from the shared pagination helper, with GetSecurityTree as the
 * factory. MapTreeNode converts API nodes and marks those that match a filter string, and
 * ProcessTreeNode is the per-node step the helper calls while paging children.
 */
#nullable enable


namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

using Microsoft.Extensions.Logging;

using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Exceptions;

using ITreeNode = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode;
using ApiTreeNode = Welletec.Polynom.Api.ITreeNode;
using ClassificationTreeOptions = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.ClassificationTreeOptions;
using TreeFilterOptions = Welletec.Polynom.Web.Api.Data.Interfaces.Enums.TreeFilterOptions;

/// <summary>
/// Репозиторий для получения древовиных структур общего использования
/// </summary>
public class SecurityTreeRepository : Repository<ITreeNode>, ISecurityTreeRepository
{
    /// <summary>
    /// One helper per repository instance, used by all three public methods, so any tree it keeps
    /// between calls is shared by them.
    /// </summary>
    private readonly TreePaginationHelper<ITreeNode, ClassificationTreeOptions, ApiTreeNode> _paginationHelper;


    #region [-Logger-]

    /// <summary>
    /// Поле, хранящее логгер. 
    /// </summary>
    public ILogger<SecurityTreeRepository> Logger { get; }

    #endregion


    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="logger">логгер</param>
    /// <param name="session">сессия</param>
    public SecurityTreeRepository(ILogger<SecurityTreeRepository> logger, ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelper = new();
    }

    
    #region [-Private-]

    /// <summary>
    /// Tree factory handed to the pagination helper; each call creates a security tree from the
    /// session's objects.
    /// </summary>
    private ISecurityTree GetSecurityTree(ClassificationTreeOptions options)
    {
        return Session.Objects.CreateSecurityTree();
    }

    /// <summary>
    /// Converts an API node with TreeNodeMapper and sets FilterConditionApply when a non-empty
    /// filterString occurs, ignoring case with invariant culture, in the node name, or, if the
    /// matching flag is set, in the plain-text description or the code. For example, filter "val"
    /// marks a node named "Valve"; an empty filter leaves the flag as the mapper set it.
    /// </summary>
    private ITreeNode MapTreeNode(
        ApiTreeNode currentItem,
        string filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.byName | TreeFilterOptions.byDescription | TreeFilterOptions.byCode)
    {
        var treeNode = TreeNodeMapper.ToTreeNode(currentItem);
        if (!string.IsNullOrEmpty(filterString))
        {
            if (!string.IsNullOrEmpty(treeNode.Name) && treeNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                treeNode.FilterConditionApply = true;
            }
            // Only API objects that can carry a description or a code are checked for those
            // fields; other node objects are matched by name alone.
            if (filterOptions.HasFlag(TreeFilterOptions.byDescription) &&
                currentItem.NodeObject is IAbleToHaveDescription haveDescriptionNode)
            {
                string? description = haveDescriptionNode?.Description.ToPlainText();
                if (description is not null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }
            }
            if (filterOptions.HasFlag(TreeFilterOptions.byCode) &&
                currentItem.NodeObject is ICodeableApiObject codeableNode)
            {
                string? code = codeableNode?.Code;
                if (code is not null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    treeNode.FilterConditionApply = true;
                }
            }
        }

        return treeNode;
    }

    /// <summary>
    /// Per-node callback for the pagination helper: maps the enumerator's current node with the
    /// caller's filter, appends it, and raises endIndex by one through the reference so the caller
    /// sees how many nodes were taken.
    /// </summary>
    private void ProcessTreeNode(
        IEnumerator<ApiTreeNode> enumerator,
        List<ITreeNode> mappedNodes,
        string filterString,
        TreeFilterOptions filterOptions,
        ref int endIndex)
    {
        ApiTreeNode currentItem = enumerator.Current;
        ITreeNode mappedTreeNode = MapTreeNode(currentItem, filterString, filterOptions);
        mappedNodes.Add(mappedTreeNode);
        endIndex++;
    }

    #endregion


    #region [-GetRootNodeAsync-]

    /// <summary>
    /// <inheritdoc cref="ISecurityTreeRepository.GetRootNodeAsync" />
    /// </summary>
    public async Task<IPaginatedList<ITreeNode>> GetRootNodeAsync(int pageNumber, int pageSize, string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.byName | TreeFilterOptions.byDescription | TreeFilterOptions.byCode,
        CancellationToken cancellationToken = default)
    {
        // Task.Run checks the token only before the work starts; once running, the tree walk is
        // not interrupted.
        return await Task.Run(() =>
        {
            // The tree is ensured with the caller's filter and all options, then every direct
            // child of its root is mapped into one list.
            IApiReadOnlyCollection<ApiTreeNode> childNodes = _paginationHelper.EnsureTree(
                filterString,
                filterOptions,
                ClassificationTreeOptions.All,
                GetSecurityTree).RootNode.Children;
            var paginatedList = new PaginatedList<ITreeNode> { Items = [] };
            foreach (var nodeItem in childNodes)
            {
                paginatedList.Items.Add(MapTreeNode(nodeItem, filterString));
            }
            return paginatedList;
        },
       cancellationToken);
    }

    #endregion


    #region [-GetNodeAsync-]

    /// <summary>
    /// <inheritdoc cref="ISecurityTreeRepository.GetSecurityTreeNodeAsync" />
    /// </summary>
    public async Task<ITreeNode> GetSecurityTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            ITree tree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.byName | TreeFilterOptions.byDescription | TreeFilterOptions.byCode, ClassificationTreeOptions.All,
                GetSecurityTree);
            // The caller's object is resolved to an API object through the session and searched
            // for recursively in the tree; only the first match is used.
            IApiObject apiObject = Session.Objects.Get(CreateApiIdentifier(nodeObject));
            IReadOnlyList<ApiTreeNode> result = tree.FindNodeRecursive(apiObject);
            ApiTreeNode? node = null;
            if (result is not null && result.Count > 0)
            {
                node = result[0];
            }
            // A null result and an empty match list both end in DataNotFoundException.TreeItem.
            if (node is null) throw DataNotFoundException.TreeItem();

            return MapTreeNode(node, string.Empty);
        },
        cancellationToken);
    }

    /// <summary>
    /// <inheritdoc cref="ISecurityTreeRepository.GetSecurityTreeNodeChildrenAsync" />
    /// </summary>
    public async Task<IPaginatedList<ITreeNode>> GetSecurityTreeNodeChildrenAsync(IIdentifiableObject nodeObject,
        int pageNumber, int pageSize, string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.byName | TreeFilterOptions.byDescription | TreeFilterOptions.byCode,
        CancellationToken cancellationToken = default)
    {
        // Paging is delegated to the helper with direct and access options, the caller's filter,
        // the tree factory and ProcessTreeNode as the mapping step.
        return await Task.Run(() => _paginationHelper.ProcessTree(
            Session,
            nodeObject,
            pageNumber,
            pageSize,
            ClassificationTreeOptions.Direct | ClassificationTreeOptions.Access,
            filterString,
            filterOptions,
            GetSecurityTree,
            ProcessTreeNode),
            cancellationToken);
    }

    #endregion
}
