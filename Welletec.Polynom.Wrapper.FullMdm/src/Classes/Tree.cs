/*
 * Adapts a wrapper-level tree to the API tree interface by forwarding each member to the wrapped
 * tree, converting filter option enums through EnumConverter and wrapping returned tree elements
 * as API nodes through the registry's factory. The constructor stores the wrapped tree, subscribes
 * to it and builds the identifier from the "Tree" object type and the wrapped tree's id. Filtering
 * is applied and cleared on the wrapped tree's own filter. Available options and next or previous
 * filter-matching nodes come from the CoreTree core filter, so those calls require the wrapped
 * tree to be a CoreTree. Node lookups by location or by API object go through the registry's tree
 * registry.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ITree = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITree;
using IWrapperTree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Declared abstract, so API trees are only created as derived types.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class Tree : ApiObject, ITree
    {
        public Tree(IWrapperTree wrapperTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // WrapperTree is assigned first because both the subscription and the identifier read
            // it.
            WrapperTree = wrapperTree;
            MainPropertySubscriber.SubscribeTo(WrapperTree, new SubscriptionInfo(SubscriptionPriority.VALUE_CHANGED), default(SubscriptionMode));

            // If "Tree" is not a member of Enums.ObjectType the parse fails and this constructor
            // does not assign Identifier.
            if (Enum.TryParse("Tree", out Enums.ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperTree.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperTree.WriteAccess;

        /// <summary>
        /// Options default to filtering by name, and the API enum is converted to the wrapper enum
        /// before the wrapped filter runs.
        /// </summary>
        public void Filter(string filterString, Enums.TreeFilterOptions options = Enums.TreeFilterOptions.Name)
        {
            TreeFilterOptions wrapperOption = EnumConverter.FromTreeFilterOptions(options);
            WrapperTree.Filter.Filter(filterString, wrapperOption);
        }

        public void ClearFilter()
        {
            WrapperTree.Filter.ClearFilter();
        }

        public IReadOnlyList<Enums.TreeFilterOptions> GetAvailableTreeFilterOptions()
        {
            // The cast throws InvalidCastException when the wrapped tree is not a CoreTree,
            // because the options are read from its core filter.
            IReadOnlyList<TreeFilterOptions> availableTreeFilterOptions = ((CoreTree)WrapperTree).CoreFilter.GetAvailableTreeFilterOptions();
            List<Enums.TreeFilterOptions> treeFilterOptions = new List<Enums.TreeFilterOptions>();
            // Each wrapper option is converted back to the API enum in the core filter's order, so
            // an empty source gives an empty list.
            foreach (var wrapperOption in availableTreeFilterOptions)
            {
                treeFilterOptions.Add(EnumConverter.ToTreeFilterOptions(wrapperOption));
            }
            return treeFilterOptions.ToList();
        }

        public ITreeNode FindNode(string location)
        {
            // The tree registry resolves the location string within this tree, and the factory
            // wraps whatever element it returns as a node.
            TreeElement treeElement = Registry.TreeRegistry.FindTreeElement(WrapperTree, location);
            return Registry.Factory.CreateTreeNode(treeElement);
        }

        public IReadOnlyList<ITreeNode> FindNodeRecursive(IApiObject apiObject)
        {
            // A null argument gives null rather than an empty list, as does a null result from the
            // tree registry.
            if (apiObject == null)
            {
                return null;
            }

            // The API identifier is mapped back to its model object so the registry can find every
            // element in this tree that shows it, and one node is created per element.
            IModelObject modelObject = Registry.GetModelObject(apiObject.Identifier);
            IList<TreeElement> treeElements = Registry.TreeRegistry.FindTreeElements(WrapperTree, modelObject);
            if (treeElements is null)
            {
                return null;
            }

            return treeElements.Select(treeElement =>
            {
                return Registry.Factory.CreateTreeNode(treeElement);
            }).ToList();
        }

        public ITreeNode GetNextFilterSuitableTreeNode(ITreeNode treeNode)
        {
            // The search starts from the given node's wrapped element, so a null treeNode throws
            // NullReferenceException.
            TreeElement treeElement = ((CoreTree)WrapperTree).CoreFilter.GetNextFilterSuitableTreeNode(treeNode.WrapperTreeNode, false);
            return Registry.Factory.CreateTreeNode(treeElement);
        }

        public ITreeNode GetPreviousFilterSuitableTreeNode(ITreeNode treeNode)
        {
            TreeElement treeElement = ((CoreTree)WrapperTree).CoreFilter.GetPreviousFilterSuitableTreeNode(treeNode.WrapperTreeNode);
            return Registry.Factory.CreateTreeNode(treeElement);
        }

        [MetaMemberType(MemberTypes.Role)]
        public ITreeNode RootNode => Registry.Factory.Create(WrapperTree.RootNode) as ITreeNode;

        [MetaMemberType(MemberTypes.Attribute)]
        public string FilterString => WrapperTree.FilterString;

        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.TreeFilterOptions FilterOptions => EnumConverter.ToTreeFilterOptions(WrapperTree.FilterOptions);

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsFiltered => WrapperTree.IsFiltered;

        public IWrapperTree WrapperTree { get; }
    }
}
