/*
 * Presents one wrapped tree element as an API tree node, with the constructor storing the element,
 * subscribing to it and building an identifier from the "TreeNode" object type and the element's
 * id. Attribute members read straight through to the element. Members returning related objects
 * (parent, tree, node object, children, search results) wrap the element's values through the
 * registry's factory or a collection-wrapping member, so each read yields newly created API
 * objects. Searches either look up a direct child by core identifier or ask the tree registry for
 * every element under this node that shows a given model object.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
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
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TreeNode : ApiObject, ITreeNode
    {
        public TreeNode(TreeElement wrapperTreeNode, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // WrapperTreeNode is assigned first because both the subscription and the identifier
            // read it.
            WrapperTreeNode = wrapperTreeNode;
            MainPropertySubscriber.SubscribeTo(WrapperTreeNode, new SubscriptionInfo(SubscriptionPriority.VALUE_CHANGED), default(SubscriptionMode));

            // If the parse fails, this constructor leaves Identifier unassigned.
            if (Enum.TryParse("TreeNode", out Enums.ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperTreeNode.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperTreeNode.WriteAccess;

        public int GetIndex()
        {
            return WrapperTreeNode.Index;
        }

        public ITreeNode FindNode(IApiObject apiObject)
        {
            // Only direct children are searched, by converting the API identifier to a core
            // identifier for GetChild, so a null apiObject throws NullReferenceException.
            TreeElement treeElement = WrapperTreeNode.GetChild(Registry.ObjectIdMapper.ToCoreIdentifier(apiObject.Identifier));
            return Registry.Factory.CreateTreeNode(treeElement);
        }

        public IReadOnlyList<ITreeNode> FindNodeRecursive(IApiObject apiObject)
        {
            // Null input, an identifier the registry maps to no model object, or a null registry
            // result all give null; otherwise there is one node per element found below this node.
            if (apiObject == null)
            {
                return null;
            }

            IModelObject modelObject = Registry.GetModelObject(apiObject.Identifier);
            if(modelObject == null)
            {
                return null;
            }

            IList<TreeElement> treeElements = Registry.TreeRegistry.FindTreeElements(WrapperTreeNode, modelObject);
            if (treeElements is null)
            {
                return null;
            }

            return treeElements.Select(treeElement =>
            {
                return Registry.Factory.CreateTreeNode(treeElement);
            }).ToList();
        }

        /// <summary>
        /// Each read builds a new collection-wrapping member over the element's children, owned by
        /// this node and named "Children", and returns its collection.
        /// </summary>
        public IModelCollection<ITreeNode> Children => ((IBaseCollectionWrappingMember<ITreeNode>)Registry.CreateCollectionWrappingMember<TreeElement, ITreeNode>(WrapperTreeNode.Children, this, nameof(Children))).Collection;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public ITreeNode Parent => Registry.Factory.Create(WrapperTreeNode.Parent) as ITreeNode;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public ITree Tree => Registry.Factory.Create(WrapperTreeNode.Tree) as ITree;

        [MetaMemberType(MemberTypes.Attribute)]
        public string DisplayName => WrapperTreeNode.DisplayName;

        [MetaMemberType(MemberTypes.Attribute)]
        public int IconCode => WrapperTreeNode.IconCode;

        [MetaMemberType(MemberTypes.RoleDefault)]
        public IApiObject NodeObject => Registry.Factory.Create(WrapperTreeNode.NodeObject) as IApiObject;

        [MetaMemberType(MemberTypes.Attribute)]
        public string Location => WrapperTreeNode.Location;

        public TreeElement WrapperTreeNode { get; }

    }
}
