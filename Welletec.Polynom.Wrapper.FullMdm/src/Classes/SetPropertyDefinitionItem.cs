/*
 * Wraps a single item of a set property definition so it appears as a FullMdm API object, and
 * forwards storage type, write access, liveness and signing to the held model item. The
 * constructor stores the item and subscribes to it with highest post-processing priority. When
 * ObjectType has a matching member, it also builds the identifier from the item's ObjectId.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class SetPropertyDefinitionItem : SimpleRowPropertyDefinitionItem, ISetPropertyDefinitionItem
    {
        public SetPropertyDefinitionItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem wrapperSetPropertyDefinitionItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperSetPropertyDefinitionItem, registry, subscriptionsManager, objectIdMapper)
        {
            // Must be set before the next two statements, which both read it.
            WrapperSetPropertyDefinitionItem = wrapperSetPropertyDefinitionItem;
            MainPropertySubscriber.SubscribeTo(WrapperSetPropertyDefinitionItem, new SubscriptionInfo(SubscriptionPriority.HighestPostProcessing));

            // A false TryParse leaves Identifier unassigned by this constructor.
            if (Enum.TryParse("SetPropertyDefinitionItem", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperSetPropertyDefinitionItem.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSetPropertyDefinitionItem.StorageType);
        public override bool WrapperWriteAccess => WrapperSetPropertyDefinitionItem.WriteAccess;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem WrapperSetPropertyDefinitionItem { get; }
        /// <summary>
        /// These three return the same held item, typed as its more general model interfaces.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinitionItem WrapperSimpleRowPropertyDefinitionItem => WrapperSetPropertyDefinitionItem;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperSetPropertyDefinitionItem;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperSetPropertyDefinitionItem;

        /// <summary>
        /// Yields false when no item is held, instead of throwing.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperSetPropertyDefinitionItem?.IsAlive ?? false;
        
        public override void WrapperSignAllDerived()
        {
            // The base part is signed before the held item.
            base.WrapperSignAllDerived();
            WrapperSetPropertyDefinitionItem?.SignAllDerived();
        }
    }
}
