/*
 * Turns a formula tree built from the session's object model into paginated API tree nodes,
 * marking the nodes that match a filter. Both paging methods pass a shared pagination helper the
 * session, a parent object (null for the top level), the paging and filter arguments,
 * GetFormulaTree as the tree builder, and ProcessFormulaTreeNode as the per-node callback. The
 * callback maps each enumerated node through MapFormulaTreeNode. The single-node lookup instead
 * asks the helper for a tree built with default options and searches it recursively. The public
 * methods are async in signature but run synchronously and never read their cancellation tokens.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

/// <inheritdoc/>
public class FormulaTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Models.TreeNode>, IFormulaTreeDataService
{
    /// <inheritdoc/>
    public ILogger<FormulaTreeDataService> Logger { get; }

    /// <summary>
    /// One helper per service instance, shared by all three public methods, which pass
    /// GetFormulaTree to it as the builder.
    /// </summary>
    private readonly TreePaginationHelper<ITreeNode, FormulaTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode> _paginationHelper;

    /// <inheritdoc/>
    public FormulaTreeDataService(ILogger<FormulaTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelper = new TreePaginationHelper<ITreeNode, FormulaTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>();
    }

    /// <inheritdoc/>
    public async Task<IPaginatedList<ITreeNode>> GetFormulaTreeAsync(
        int pageNumber, int pageSize, FormulaTreeOptions options = FormulaTreeOptions.Default,
        string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        // Only makes the method async; the helper call below still runs synchronously on the
        // caller's thread.
        await Task.CompletedTask;

        // A null parent asks the helper for the top-level nodes, while the children method passes
        // the requested node instead.
        return _paginationHelper.ProcessTree(
            Session,
            null,
            pageNumber,
            pageSize,
            options,
           filterString,
            filterOptions,
            new TreePaginationHelper<ITreeNode, FormulaTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetFormulaTree), ProcessFormulaTreeNode);
    }

    /// <inheritdoc/>
    public async Task<ITreeNode> GetFormulaTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Empty filter and default options are used here, so the lookup does not depend on the
        // options a caller used when paging.
        var tree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.Default, FormulaTreeOptions.Default,
            new TreePaginationHelper<ITreeNode, FormulaTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetFormulaTree));

        // The client identifier is resolved to a session object, which is the value searched for
        // in the tree.
        var apiObject = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var nodes = tree.FindNodeRecursive(apiObject);
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode? apiCurrentItem = null;
        if (nodes is not null && nodes.Count > 0)
        {
            // When several nodes match, the first one found is used.
            apiCurrentItem = nodes[0];
        }
        // Both a null result and an empty list end here as a not-found error.
        if (apiCurrentItem is null)
        {
            throw DataNotFoundException.TreeItem();
        }
        // A null filter leaves FilterConditionApply unset on the returned node.
        var currentItem = MapFormulaTreeNode(apiCurrentItem, null);
        return currentItem;
    }

    /// <inheritdoc/>
    public async Task<IPaginatedList<ITreeNode>> GetFormulaTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, FormulaTreeOptions options = FormulaTreeOptions.Default,
       string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        return _paginationHelper.ProcessTree(
            Session,
            nodeObject,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<ITreeNode, FormulaTreeOptions, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode>.GetTree(GetFormulaTree), ProcessFormulaTreeNode);
    }

    /// <inheritdoc cref="IFormulaTreeDataService.GetFormulaTreeAsync"/>
    private IFormulaTree GetFormulaTree(FormulaTreeOptions options)
    {
        // The cast converts by numeric value, so each client option maps to the wrapper option
        // with the same underlying number.
        return Session.Objects.CreateFormulaTree((Welletec.Polynom.Wrapper.FullMdm.Enums.FormulaTreeOptions)options);
    }

    /// <inheritdoc cref="IFormulaTreeDataService.GetFormulaTreeAsync"/>
    private ITreeNode MapFormulaTreeNode(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode apiCurrentItem, string? filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        var currentItem = TreeNodeMapper.ToTreeNode(apiCurrentItem);
        // A node counts as a leaf only when it has no children.
        currentItem.Leaf = apiCurrentItem.Children.Count == 0;
        // A null or empty filter skips all matching, so no node is marked.
        if (!string.IsNullOrEmpty(filterString))
        {
            // Matching is a case-insensitive substring test, so the filter "vol" marks a node
            // named "Volume".
            if (!string.IsNullOrEmpty(currentItem.Name) && currentItem.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                currentItem.FilterConditionApply = true;
            }
            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // Descriptions are checked only when the flag is set and the node object has a
                // description, which is converted to plain text before the test.
                var description = (apiCurrentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description is not null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentItem.FilterConditionApply = true;
                }
            }
            if (filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                // Codes are checked only when the flag is set and the node object exposes a code.
                var code = (apiCurrentItem.NodeObject as ICodeableApiObject)?.Code;
                if (code is not null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                {
                    currentItem.FilterConditionApply = true;
                }
            }
        }

        return currentItem;
    }

    /// <inheritdoc cref="IFormulaTreeDataService.GetFormulaTreeAsync"/>
    private void ProcessFormulaTreeNode(IEnumerator<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode> enumerator, List<ITreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions, ref int endIndex)
    {
        // The helper owns the enumerator and has already moved it onto the node to map.
        var apiCurrentItem = enumerator.Current;
        var currentItem = MapFormulaTreeNode(apiCurrentItem, filterString, filterOptions);
        mappedNodes.Add(currentItem);
        // endIndex is passed by ref, so the helper sees one more for each node mapped here.
        endIndex++;
    }
}
