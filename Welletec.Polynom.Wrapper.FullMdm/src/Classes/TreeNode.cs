using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ITree = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITree;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Обертка для TreeNode
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TreeNode : ApiObject, ITreeNode
    {
        /// <summary>
        /// Cache for the Children member, filled and reused through the ref passed to
        /// EnsureCollectionWrappingMember.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<ITreeNode>> _childrenMember;

        /// <summary>
        /// Создаёт экземпляр класса TreeNode, который является оберткой для <see cref="TreeElement"/>
        /// </summary>
        /// <param name="wrapperTreeNode"><see cref="TreeElement"/>, который оборачивается этим классом</param>
        public TreeNode(TreeElement wrapperTreeNode, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read
            // WrapperTreeNode.
            WrapperTreeNode = wrapperTreeNode;
            // Priority is one step above SubscriptionPriority.Default rather than equal to it.
            MainPropertySubscriber.SubscribeTo(WrapperTreeNode, new SubscriptionInfo(SubscriptionPriority.Default + 1));

            // The type is looked up by member name (case-sensitive). If ObjectType has no TreeNode
            // member, Identifier is not set here.
            if (Enum.TryParse("TreeNode", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperTreeNode.ObjectId);
            }
        }

        /// <summary>
        /// Получить признак доступа на запись
        /// </summary>
        public override bool WrapperWriteAccess => WrapperTreeNode.WriteAccess;

        /// <summary>
        /// Получить порядковый номер (индекс) подэлемента SiblingIndex
        /// </summary>
        public int GetIndex() => WrapperTreeNode.Index;

        /// <summary>
        /// Выполняет поиск дочернего узла для указанного элемента.
        /// </summary>
        /// <param name="apiObject">Элемент, по которому выполняется поиск дочернего узла.</param>
        /// <returns>Дочерний узел, соответствующий элементу.</returns>
        public ITreeNode FindNode(IApiObject apiObject)
        {
            // apiObject must not be null, since its Identifier is read directly. The identifier is
            // mapped to the core form before the lookup on this node's element.
            var wrapperTreeNode = WrapperTreeNode.GetChild(Registry.ObjectIdMapper.ToCoreIdentifier(apiObject.Identifier));
            return Registry.Factory.CreateTreeNode(wrapperTreeNode);
        }

        /// <summary>
        /// Выполняет поиск всех узлов дерева, соответствующих указанному элементу.
        /// </summary>
        /// <param name="apiObject">Элемент, по которому выполняется поиск узлов.</param>
        /// <returns>Список найденных узлов, или <c>null</c>, 
        /// если соответствующие узлы не были найдены.</returns>
        public IReadOnlyList<ITreeNode> FindNodeRecursive(IApiObject apiObject)
        {
            // Returns null, not an empty list, for a null argument, an unregistered identifier or
            // a null registry result. An empty list appears only when the registry returns an
            // empty sequence.
            if (apiObject is null)
            {
                return null;
            }

            var unwrappedApiObject = Registry.GetModelObject(apiObject.Identifier);

            if (unwrappedApiObject is null)
            {
                return null;
            }

            var wrapperTreeNodes = Registry.TreeRegistry.FindTreeElements(WrapperTreeNode, unwrappedApiObject);
            if (wrapperTreeNodes is null)
            {
                return null;
            }

            // ToList returns a snapshot, so later tree changes do not alter it.
            return wrapperTreeNodes
                   .Select((treeElement) => Registry.Factory.CreateTreeNode(treeElement))
                   .ToList();
        }

        /// <summary>Получить коллекцию дочерних элементов для этого элемента</summary>
        public IModelCollection<ITreeNode> Children
        {
            get
            {
                // The member is created once and kept in _childrenMember. The filter accepts only
                // VirtualTreeViewEvent raised for this node's own element, so events for other
                // elements of the same tree are ignored.
                return Registry
                       .EnsureCollectionWrappingMember(
                            ref _childrenMember,
                            () => WrapperTreeNode.Children,
                            this,
                            "Children",
                            () => [WrapperTreeNode.Tree],
                            anEvent => anEvent is VirtualTreeViewEvent treeViewEvent && treeViewEvent.Element == WrapperTreeNode
                        )
                       .Collection;
            }
        }

        /// <summary>Получить ссылку на родителя этого элемента</summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        public ITreeNode Parent => Registry.Factory.Create(WrapperTreeNode.Parent) as ITreeNode;

        /// <summary>Получить дерево, которому принадлежит этот элемент</summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        public ITree Tree => Registry.Factory.Create(WrapperTreeNode.Tree) as ITree;

        /// <summary>Наименование отображения</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string DisplayName => WrapperTreeNode.DisplayName;

        /// <summary>Код иконки для представления</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int IconCode => WrapperTreeNode.IconCode;

        /// <summary>Роль. Объект, представляемый данным узлом</summary>
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IApiObject NodeObject => Registry.Factory.Create(WrapperTreeNode.NodeObject) as IApiObject;

        /// <summary>Расположение узла в текстовом виде</summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Location => WrapperTreeNode.Location;

        /// <summary>Получить экземпляр <see cref="TreeElement"/>, являющийся объектом обертывания в текущем экземпляре класса.</summary>
        public TreeElement WrapperTreeNode { get; }
    }
}
