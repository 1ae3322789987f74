/*
 * Wraps a classification tree from the properties model as a FullMdm tree. It follows the same
 * constructor order as the other wrappers: store the wrapped tree, subscribe to it at HostObject
 * priority, then set the identifier. Beyond the Tree base, it adds write access taken from the
 * wrapped tree and an Options attribute. Options is converted through EnumConverter on every read,
 * so it always reflects the wrapped tree's current options.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <remarks />
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ClassificationTree : Tree, Interfaces.IClassificationTree
    {
        /// <remarks />
        public ClassificationTree(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree wrapperClassificationTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            // Must be set before the two steps below, because both read it.
            WrapperClassificationTree = wrapperClassificationTree;
            MainPropertySubscriber.SubscribeTo(WrapperClassificationTree, new SubscriptionInfo(SubscriptionPriority.HostObject));
            // If "ClassificationTree" is not a member of ObjectType, no identifier is assigned
            // here.
            if (Enum.TryParse<Enums.ObjectType>(nameof(ClassificationTree), out var objectType))
            {
                // The identifier pairs the parsed type with the wrapped tree's ObjectId.
                Identifier = new ApiObjectIdentifier(objectType, WrapperClassificationTree.ObjectId);
            }
        }

        /// <remarks />
        public override bool WrapperWriteAccess => WrapperClassificationTree.WriteAccess;


        /// <remarks />
        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.ClassificationTreeOptions Options => EnumConverter.ToClassificationTreeOptions(WrapperClassificationTree.Options);



        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree WrapperClassificationTree { get; }
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperClassificationTree;
    }
}
