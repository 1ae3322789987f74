/*
 * Exposes a wrapper-layer element links tree as an API object and reads everything through to it.
 * The constructor stores the wrapped tree, subscribes the main property subscriber to it at
 * highest priority and builds an identifier from its object id. Options, write access and the tree
 * view are then taken straight from that wrapped instance.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;

using IElementLinksTree = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementLinksTree;
using WrapperElementLinksTreeType = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.ElementLinksTree;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class ElementLinksTree : Tree, IElementLinksTree
{
    public ElementLinksTree(WrapperElementLinksTreeType wrapperElementLinksTree, IFullMdmRegistry registry,
                            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperElementLinksTree, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperElementLinksTree = wrapperElementLinksTree;
        // Subscribing in the constructor links the wrapped tree to this object from creation; the
        // cast requires the wrapped type to implement IPublisher.
        MainPropertySubscriber.SubscribeTo((IPublisher)WrapperElementLinksTree, new SubscriptionInfo(SubscriptionPriority.Highest), default(SubscriptionMode));
        // Identifier is assigned only when Enums.ObjectType has a member named exactly
        // ElementLinksTree.
        if (Enum.TryParse("ElementLinksTree", out Enums.ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, WrapperElementLinksTree.ObjectId);
    }

    [MetaMemberType(MemberTypes.Attribute)]
        public Enums.ElementLinksTreeOptions Options
        {
            // No value is kept here: each get and set converts between the API enum and the
            // wrapper enum through EnumConverter.
            get => EnumConverter.ToElementLinksTreeOptions(WrapperElementLinksTree.Options);
            set => WrapperElementLinksTree.Options = EnumConverter.FromElementLinksTreeOptions(value);
        }

        public override bool WrapperWriteAccess => WrapperElementLinksTree.WriteAccess;

        public WrapperElementLinksTreeType WrapperElementLinksTree { get;  }

        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperElementLinksTree;
}
