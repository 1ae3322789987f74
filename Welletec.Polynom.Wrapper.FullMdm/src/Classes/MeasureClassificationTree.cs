/*
 * Wraps a measure classification tree model as a FullMdm tree object. The model goes to the Tree
 * base and is also kept under its concrete type. The constructor subscribes to that model and
 * builds the Identifier from it. WrapperTree hands back the same instance as an ITree.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ITree = Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree;
using MeasureClassificationTreeModel = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class MeasureClassificationTree : Tree, IMeasureClassificationTree
    {
        public MeasureClassificationTree(MeasureClassificationTreeModel wrapperMeasureClassificationTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperMeasureClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperMeasureClassificationTree = wrapperMeasureClassificationTree;
            // Subscribes to the model with BeforeReactionHigh priority in Identity mode. This
            // happens after the field is assigned, because the call reads it.
            MainPropertySubscriber.SubscribeTo(WrapperMeasureClassificationTree, new(Polynom.Common.Subscriptions.SubscriptionPriority.BeforeReactionHigh), Polynom.Common.Subscriptions.SubscriptionMode.Identity);

            // Parsing the name of ObjectType.MeasureClassificationTree gives that member, which is
            // paired with the model's ObjectId.
            if (Enum.TryParse<ObjectType>(nameof(ObjectType.MeasureClassificationTree), out var type))
                Identifier = new(type, WrapperMeasureClassificationTree.ObjectId);
        }

        public override bool WrapperWriteAccess => WrapperMeasureClassificationTree.WriteAccess;

        public MeasureClassificationTreeModel WrapperMeasureClassificationTree { get; }
        /// <summary>
        /// Both properties return the single model passed to the constructor.
        /// </summary>
        public ITree WrapperTree => WrapperMeasureClassificationTree;
    }
}
