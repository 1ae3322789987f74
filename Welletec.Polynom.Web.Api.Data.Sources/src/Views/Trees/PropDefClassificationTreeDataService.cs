/*
 * Serves a property-definition classification tree as paginated lists of API nodes, either from
 * the top or below a given object, and looks up a single node by object id and type. The paging
 * work is delegated to a shared TreePaginationHelper, which receives GetPropDefClassificationTree
 * to build the tree and ProcessPropertiesTreeNode to map each node it enumerates. MapNode turns a
 * wrapper tree node into an IPropertyTreeNode, marking leaves, system objects, column icons and
 * filter matches. The single-node lookup builds its tree through the same helper but with fixed
 * default filter settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

public class PropDefClassificationTreeDataService : DataService<Welletec.Polynom.Web.Api.Client.Interfaces.ITreeNode>, IPropDefClassificationTreeDataService
{
    /// <summary>
    /// One helper instance is created in the constructor and reused by every paginated call and by
    /// the single-node lookup.
    /// </summary>
    private readonly TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode> _paginationHelper;

    public ILogger<PropDefClassificationTreeDataService> Logger { get; }

    public PropDefClassificationTreeDataService(ILogger<PropDefClassificationTreeDataService> logger,
        ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelper =
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>();
    }

    public IPropDefClassificationTree GetPropDefClassificationTree(PropDefClassificationTreeOptions options)
    {
        // The API options value is cast to the wrapper enum by its numeric value, so both enums
        // must keep matching underlying values for each option.
        return Session.Objects.CreatePropDefClassificationTree((Welletec.Polynom.Wrapper.FullMdm.Enums.PropDefClassificationTreeOptions)options);
    }

    private IPropertyTreeNode MapNode(ITreeNode apiTreeNode, string filterString,
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code)
    {
        var node = apiTreeNode.ToPropertyTreeNode();
        // A wrapper node with zero children is reported as a leaf, which tells the client there is
        // nothing further to expand.
        node.Leaf = apiTreeNode.Children.Count == 0;

        // With a null or empty filter no matching runs, and FilterConditionApply keeps whatever
        // value ToPropertyTreeNode gave it.
        if (!string.IsNullOrEmpty(filterString))
        {
            // Each field, the name included, is checked only when its flag is set.
            if (filterOptions.HasFlag(TreeFilterOptions.Name) &&
                !string.IsNullOrWhiteSpace(node.Name) &&
                node.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }

            // The checks only ever set the flag, never clear it, so a match on any enabled field
            // is enough; matching is a case-insensitive substring test, e.g. filter "pump" with
            // the Description flag matches a description of "Main PUMP housing" after it is
            // converted to plain text.
            if (filterOptions.HasFlag(TreeFilterOptions.Description) &&
                (apiTreeNode.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText() is { } description &&
                description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }

            if (filterOptions.HasFlag(TreeFilterOptions.Code) &&
                (apiTreeNode.NodeObject as ICodeableApiObject)?.Code is { } code &&
                code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }

            // AbsoluteCode is left out of the default flag sets, so this check runs only when a
            // caller adds that flag explicitly.
            if (filterOptions.HasFlag(TreeFilterOptions.AbsoluteCode) &&
                (apiTreeNode.NodeObject as IAbsoluteCodeableApiObject)?.AbsoluteCode is { } absoluteCode &&
                absoluteCode.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
            {
                node.FilterConditionApply = true;
            }
        }

        // A node with no NodeObject gets false here because the null-conditional comparison yields
        // null, not System.
        node.IsSystemObject = apiTreeNode.NodeObject?.StorageType == ObjectStorageType.System;
        // Only table property definition columns get an icon, chosen from the object type of the
        // column's property source definition.
        if (apiTreeNode.NodeObject is ITablePropertyDefinitionColumn column)
        {
            node.IconCode = IconTools.GetIconCode((int)column.PropertySource.Definition.ObjectType);
        }

        return node;
    }

    /// <summary>
    /// Used as the helper's per-node callback: it reads enumerator.Current, so the helper must
    /// already have advanced the enumerator, and it raises endIndex by one per mapped node so the
    /// helper can track how many nodes it has taken.
    /// </summary>
    public void ProcessPropertiesTreeNode(IEnumerator<ITreeNode> enumerator,
        List<IPropertyTreeNode> mappedNodes,
        string filterString,
        TreeFilterOptions filterOptions,
        ref int endIndex)
    {
        var sortedCell = enumerator.Current;
        var propertyTreeNode = MapNode(sortedCell, filterString, filterOptions);
        mappedNodes.Add(propertyTreeNode);
        endIndex++;
    }

    public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeAsync(int pageNumber,
        int pageSize,
        PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Passes null in place of a node object, whereas the children variant passes the parent
        // whose children are paged.
        return _paginationHelper.ProcessTree(
            Session,
            null,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>.GetTree(
                GetPropDefClassificationTree),
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>.ProcessTreeNode(
                ProcessPropertiesTreeNode));
    }

    public async Task<IPaginatedList<IPropertyTreeNode>> GetPropDefClassificationTreeNodeChildrenAsync(
        IIdentifiableObject nodeObject,
        int pageNumber,
        int pageSize,
        PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None,
        string filterString = "",
        TreeFilterOptions filterOptions = TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code,
        CancellationToken cancellationToken = default)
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
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>.GetTree(
                GetPropDefClassificationTree),
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>.ProcessTreeNode(
                ProcessPropertiesTreeNode));
    }

    public async Task<IPropertyTreeNode> GetPropDefClassificationTreeNodeAsync(int objectId,
        IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        // The lookup tree always uses an empty filter, the default Name, Description and Code
        // flags and no options, so it does not depend on the filter or options of earlier
        // paginated requests.
        var tree = _paginationHelper.EnsureTree(string.Empty, TreeFilterOptions.Name | TreeFilterOptions.Description | TreeFilterOptions.Code,
            PropDefClassificationTreeOptions.None,
            new TreePaginationHelper<IPropertyTreeNode, PropDefClassificationTreeOptions, ITreeNode>.GetTree(
                GetPropDefClassificationTree));
            
        var obj = Session.Objects.Get(objectId.CreateApiIdentifier(typeId));

        var nodes = tree.FindNodeRecursive(obj);
        ITreeNode foundNode = null;
        // When several nodes match the object, only the first is used; a null or empty result ends
        // in DataNotFoundException.
        if (nodes is { Count: > 0 })
        {
            foundNode = nodes[0];
        }

        if (foundNode == null)
        {
            throw DataNotFoundException.TreeItem();
        }

        // Mapping with a null filter skips every filter check, so the returned node is not marked
        // by any filter.
        return MapNode(foundNode, null);
    }
}
