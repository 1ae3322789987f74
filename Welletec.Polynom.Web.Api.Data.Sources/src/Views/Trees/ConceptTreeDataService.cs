/*
 * Serves paged, filterable views of two concept trees built from the session's object layer: a
 * classification tree and a property-source tree. Each list method hands a tree-building delegate
 * and ProcessConceptsTreeNode to the matching TreePaginationHelper, which supplies the nodes.
 * MapConceptsTreeNode turns each node into an IConceptTreeNode, marking filter matches, leaf and
 * system status, and the attached property source. The single-node lookups get their tree through
 * EnsureTree with fixed default options, find the node for an object by its identifier, and map it
 * without a filter. Each helper field serves only its own tree kind.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.TreeView;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Web.Exceptions;
using ITreeNode = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITreeNode;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;

public class ConceptTreeDataService : DataService<TreeNode>, IConceptTreeDataService
{
    #region Properties.

    /// <summary>
    /// Helper for property-source requests. Its generic options type ties it to
    /// ConceptPropertySourcesTreeOptions, so the two tree kinds need separate helpers.
    /// </summary>
    private readonly TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode> _paginationHelperPropertySources;
    private readonly TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode> _paginationHelperClassification;

    public ILogger<ConceptTreeDataService> Logger { get; }
    #endregion

    #region Constructors.

    /// <summary>
    /// The session goes to the base class, which exposes it as Session. Every tree and object
    /// lookup below goes through it.
    /// </summary>
    public ConceptTreeDataService(ILogger<ConceptTreeDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
        _paginationHelperPropertySources = new TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>();
        _paginationHelperClassification = new TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>();
    }
    #endregion

    #region Methods

    public IConceptClassificationTree GetConceptClassificationTree(ConceptClassificationTreeOptions options)
    {
        // The web options enum is cast to the wrapper enum by underlying value, so both enums must
        // keep matching numeric members for the flags to mean the same thing.
        return Session.Objects.CreateConceptClassificationTree((Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptClassificationTreeOptions)options);
    }
    public IConceptPropertySourceTree GetConceptPropertySourceTree(ConceptPropertySourcesTreeOptions options)
    {
        return Session.Objects.CreateConceptPropertySourceTree(null, (Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptPropertySourcesTreeOptions)options, null);
    }

    /// <summary>
    /// Callback handed to ProcessTree. It reads enumerator.Current, so the caller must already have
    /// moved the enumerator onto a node. Each call maps that one node, appends it, and raises
    /// endIndex by one through the ref parameter.
    /// </summary>
    public void ProcessConceptsTreeNode(IEnumerator<ITreeNode> enumerator, List<IConceptTreeNode> mappedNodes, string filterString, TreeFilterOptions filterOptions, ref int endIndex)
    {
        ITreeNode currentItem = enumerator.Current;
        IConceptTreeNode mappedItem = MapConceptsTreeNode(currentItem, filterString, filterOptions);
        mappedNodes.Add(mappedItem);
        endIndex++;
    }
    private IConceptTreeNode MapConceptsTreeNode(ITreeNode apiCurrentItem, string filterString, TreeFilterOptions filterOptions = TreeFilterOptions.All)
    {
        var currentItem = ConceptTreeNodeMapper.ToConceptTreeNode(apiCurrentItem);
        // A node with no children is a leaf, e.g. Children.Count 0 gives Leaf true.
        currentItem.Leaf = apiCurrentItem.Children.Count == 0;
        // A null or empty filter leaves FilterConditionApply as the mapper set it. Otherwise each
        // flagged field is matched as a case-insensitive substring, and any single hit sets the
        // flag true; no branch sets it back to false. Example: filter "pump" with the Code flag
        // and code "PMP-PUMP-01" matches.
        if(!string.IsNullOrEmpty(filterString))
        {
            // The name is checked only when filterOptions holds its flag, like the other fields. A
            // null name is skipped instead of failing.
            if(filterOptions.HasFlag(TreeFilterOptions.Name) && currentItem.Name != null && currentItem.Name.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                currentItem.FilterConditionApply = true;
            if(filterOptions.HasFlag(TreeFilterOptions.Description))
            {
                // The description is converted to plain text before matching. Objects that are not
                // IAbleToHaveDescription give null and are skipped.
                var description = (apiCurrentItem.NodeObject as IAbleToHaveDescription)?.Description.ToPlainText();
                if(description != null && description.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    currentItem.FilterConditionApply = true;
            }
            if(filterOptions.HasFlag(TreeFilterOptions.Code))
            {
                // Node objects without a code give null here and never match on this field.
                var code = (apiCurrentItem.NodeObject as ICodeableApiObject)?.Code;
                if(code != null && code.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    currentItem.FilterConditionApply = true;
            }
            if(filterOptions.HasFlag(TreeFilterOptions.AbsoluteCode))
            {
                var absCode = (apiCurrentItem.NodeObject as IAbsoluteCodeableApiObject)?.AbsoluteCode;
                if(absCode != null && absCode.Contains(filterString, StringComparison.InvariantCultureIgnoreCase))
                    currentItem.FilterConditionApply = true;
            }
        }
        // A missing NodeObject yields a null storage type, which is unequal to System, so the node
        // counts as non-system.
        currentItem.IsSystemObject = apiCurrentItem.NodeObject?.StorageType == ObjectStorageType.System;

        // A direct property source is checked before the nested wrapper. For the wrapper, only the
        // inner PropertySource is mapped into a fresh ConceptPropertySource. Any other node object
        // keeps whatever the mapper set.
        if(apiCurrentItem.NodeObject is IConceptPropertySource conceptPropertySource)
        {
            var propertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
            currentItem.ConceptPropertySource = propertySource;
        }
        else if(apiCurrentItem.NodeObject is INestedContractPropertySourceWrapper nestedWrapper)
        {
            var conceptPropertySourceAssigned = new ConceptPropertySource()
            {
                PropertySource = PropertySourceMapper.ToPropertySource(nestedWrapper.NestedItem.PropertySource)
            };
            currentItem.ConceptPropertySource = conceptPropertySourceAssigned;
        }

        return currentItem;
    }

    #endregion

    #region Public methods

    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeAsync(int pageNumber, int pageSize, ConceptClassificationTreeOptions options, string filterString, TreeFilterOptions filterOptions, CancellationToken cancellationToken)
    {
        // Awaiting a completed task makes the method finish synchronously. All the work happens in
        // the ProcessTree call below, whose result is returned directly.
        await Task.CompletedTask;
        // No node object is given here. The children variant passes the parent whose children are
        // paged.
        return _paginationHelperClassification.ProcessTree(
            Session,
            null,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>.GetTree(GetConceptClassificationTree),
            ProcessConceptsTreeNode
            );
    }
    /// <summary>
    /// Defaults of InheritedMandatory, an empty filter and all filter fields apply when the caller
    /// omits them.
    /// </summary>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptClassificationTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.InheritedMandatory, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return _paginationHelperClassification.ProcessTree(
            Session,
            nodeObject,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>.GetTree(GetConceptClassificationTree),
            ProcessConceptsTreeNode
            );
    }
    public async Task<IConceptTreeNode> GetConceptClassificationTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Always uses an empty filter, all filter fields and InheritedMandatory, whatever options
        // a list request used, so the lookup searches that default tree shape.
        var tree = _paginationHelperClassification.EnsureTree(string.Empty, TreeFilterOptions.All, ConceptClassificationTreeOptions.InheritedMandatory, new TreePaginationHelper<IConceptTreeNode, ConceptClassificationTreeOptions, ITreeNode>.GetTree(GetConceptClassificationTree));

        // The incoming identifier is resolved to the session's own object, because
        // FindNodeRecursive searches by that object.
        var item = Session.Objects.Get(nodeObject.ToApiIdentifier());
        // The tree may be null, and the search returns a list; only its first match is mapped.
        var nodes = tree?.FindNodeRecursive(item);
        ITreeNode? node = null;

        if(nodes != null && nodes.Count > 0)
        {
            node = nodes[0];
        }
        // A missing tree and a missing match both end in a not-found error rather than a null
        // result.
        if(node == null)
            throw DataNotFoundException.TreeItem();

        // A null filter skips every filter check, so FilterConditionApply stays as the mapper left
        // it.
        return MapConceptsTreeNode(node, null);
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Same flow as the classification root request, but with the property-source helper and tree
    /// builder, and Mandatory as the default options.
    /// </summary>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeAsync(int pageNumber, int pageSize, ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.Mandatory, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return _paginationHelperPropertySources.ProcessTree(
            Session,
            null,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>.GetTree(GetConceptPropertySourceTree),
            ProcessConceptsTreeNode
            );
    }
    /// <summary>
    /// Pages the children of nodeObject in the property-source tree, with the same defaults as the
    /// root request.
    /// </summary>
    public async Task<IPaginatedList<IConceptTreeNode>> GetConceptPropertySourceTreeNodeChildrenAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.Mandatory, string filterString = "", TreeFilterOptions filterOptions = TreeFilterOptions.All, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return _paginationHelperPropertySources.ProcessTree(
            Session,
            nodeObject,
            pageNumber,
            pageSize,
            options,
            filterString,
            filterOptions,
            new TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>.GetTree(GetConceptPropertySourceTree),
            ProcessConceptsTreeNode
            );
    }

    public async Task<IConceptTreeNode> GetConceptPropertySourceTreeNodeAsync(IIdentifiableObject nodeObject, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Like the classification lookup, but the tree is built with Mandatory options.
        var tree = _paginationHelperPropertySources.EnsureTree(string.Empty, TreeFilterOptions.All, ConceptPropertySourcesTreeOptions.Mandatory, new TreePaginationHelper<IConceptTreeNode, ConceptPropertySourcesTreeOptions, ITreeNode>.GetTree(GetConceptPropertySourceTree));

        var item = Session.Objects.Get(nodeObject.ToApiIdentifier());
        var nodes = tree?.FindNodeRecursive(item);
        ITreeNode? node = null;

        // Only the first match is mapped when the object occurs more than once in the tree.
        if(nodes != null && nodes.Count > 0)
        {
            node = nodes[0];
        }
        if(node == null)
            throw DataNotFoundException.TreeItem();

        return MapConceptsTreeNode(node, null);
    }
    #endregion
}
