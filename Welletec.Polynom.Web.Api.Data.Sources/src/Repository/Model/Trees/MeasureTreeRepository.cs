/*
 * Turns the session's measure classification tree into paged view nodes for a tree control. Each
 * request builds the API tree through GetMeasureClassificationTree and passes it to the shared
 * pagination helper. The helper calls ProcessMeasureTreeNode for each item it includes, and that
 * method maps the item with MapNode. MapNode copies leaf state, icon, system flag and the
 * basic-unit flag, and marks nodes that match the filter text. The single-node lookup builds the
 * tree with an empty filter, finds the node for the requested object and maps it without
 * filtering.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ITreeNode = Welletec.Polynom.Api.ITreeNode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Trees;

public class MeasureTreeRepository(
    ILogger<MeasureTreeRepository> logger,
    ISession session
    ) : Repository<Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.ITreeNode>(session), IMeasureTreeRepository
{
    public ILogger<MeasureTreeRepository> Logger { get; } = logger;

    /// <summary>
    /// One helper instance serves all three public methods; the Enum type argument is passed only
    /// to satisfy its generic signature.
    /// </summary>
    private readonly TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode> _paginationHelper = new();

    private IMeasureClassificationTree GetMeasureClassificationTree()
    {
        return Session.Objects.CreateMeasureClassificationTree();
    }

    private IMeasureTreeNode MapNode(ITreeNode treeNode, string? filterString, TreeFilterOptions filterOptions = TreeFilterOptions.Default)
    {
        IMeasureTreeNode mappedNode = treeNode.ToMeasureTreeNode();
        // A node counts as a leaf only when the API node has no children at all, whatever the
        // filter.
        mappedNode.Leaf = treeNode.Children.Count == 0;
        // The name is checked whenever a filter is given, with no option flag needed; for example,
        // filter "kg" matches the name "Kilogram" because case is ignored. Matches only set
        // FilterConditionApply to true, and nothing here resets it to false.
        if (!string.IsNullOrEmpty(filterString))
        {
            if (!string.IsNullOrEmpty(mappedNode.Name) &&
                mappedNode.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                mappedNode.FilterConditionApply = true;

            // The description is searched only when the Description flag is set, and only for node
            // objects that can have a description; it is converted to plain text before matching.
            if (filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                string? description = (treeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if (description != null)
                    if (description.Contains(filterString!, StringComparison.InvariantCultureIgnoreCase))
                        mappedNode.FilterConditionApply = true;
            }
            // The code is searched only with the Code flag, and only for objects that expose a
            // code.
            if (filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                string? code = (treeNode.NodeObject as ICodeableApiObject)?.Code;
                if (code != null)
                    if (code.Contains(filterString!, StringComparison.InvariantCultureIgnoreCase))
                        mappedNode.FilterConditionApply = true;
            }
        }

        mappedNode.IconCode = HaveIconMapper.GetIconCode(treeNode);
        // A node with no NodeObject gets false, because the null-conditional result never equals
        // System.
        mappedNode.IsSystemObject = treeNode.NodeObject?.StorageType == ObjectStorageType.System;

        // The basic-unit flag is set only for measure units and is left untouched for other node
        // types.
        if (treeNode.NodeObject is IMeasureUnit measureUnit)
            mappedNode.IsBasicMeasureUnit = measureUnit.IsBasic;

        return mappedNode;
    }

    /// <summary>
    /// Per-item callback for the pagination helper, which positions the enumerator; this method
    /// reads Current, appends the mapped node and advances the caller's endIndex by one.
    /// </summary>
    private void ProcessMeasureTreeNode(IEnumerator<ITreeNode> enumerator, List<IMeasureTreeNode> mappedNodes, string? filterString, TreeFilterOptions filterOptions, ref int endIndex)
    {
        var sessionObject = enumerator.Current;
        IMeasureTreeNode mappedNode = MapNode(sessionObject, filterString, filterOptions);
        mappedNodes.Add(mappedNode);
        endIndex++;
    }


    public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeAsync(int pageNumber, int pageSize, string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        // The token passed to Task.Run only stops the work from starting; once the tree walk
        // begins, it runs to the end.
        return await Task.Run(() =>
        {
            // Passes null as the node object, whereas the children variant below passes the
            // requested node.
            return _paginationHelper.ProcessTree(Session, null, pageNumber, pageSize, filterString, filterOptions,
                new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree),
                ProcessMeasureTreeNode);
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IMeasureTreeNode>> GetMeasureClassificationTreeNodeChildrenAsync(IIdentifiableObject? nodeObject, int pageNumber, int pageSize, string? filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Default, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            return _paginationHelper.ProcessTree(Session, nodeObject, pageNumber, pageSize, filterString, filterOptions,
                new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree),
                ProcessMeasureTreeNode);
        }, cancellationToken);
    }

    public async Task<IMeasureTreeNode> GetMeasureClassificationTreeNodeAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // The filter is empty here, so the options do not affect which nodes appear in the
            // tree that is searched.
            var measureTree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.All, new TreePaginationHelper<IMeasureTreeNode, Enum, ITreeNode>.GetMeasureTree(GetMeasureClassificationTree));
            var nodeObject = Session.Objects.Get(CreateApiIdentifier(objectId, typeId));
            var nodeList = measureTree.FindNodeRecursive(nodeObject);
            ITreeNode? foundItem = null;
            // If several nodes refer to the same object, the first one found is used; an empty or
            // null result leads to the not-found exception.
            if (nodeList != null && nodeList.Count > 0)
                foundItem = nodeList[0];

            if (foundItem == null)
                throw (DataNotFoundException.TreeItem());

            // Because the filter string is null, MapNode skips every match check, so
            // TreeFilterOptions.All has no effect here.
            return MapNode(foundItem, null, TreeFilterOptions.All);
        }, cancellationToken);
    }


}
