/*
 * Wraps a set property definition from the properties model as a FullMdm API object, keeps one
 * reference to it, and exposes that reference under several model interface types. The constructor
 * stores the reference and subscribes to it. When ObjectType has a matching member, it also builds
 * the identifier from the definition's ObjectId. Items and AddItem both go through
 * Registry.Factory. Items lazily builds one collection member over the wrapped items, and AddItem
 * asks the wrapped definition to add an entry and then wraps the model item it returns. Liveness,
 * storage type, write access and signing are forwarded to the wrapped definition.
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
    internal partial class SetPropertyDefinition : SimpleRowPropertyDefinition, ISetPropertyDefinition
    {
        public SetPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition wrapperSetPropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperSetPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // Set before the subscription and identifier lines, which both read it.
            WrapperSetPropertyDefinition = wrapperSetPropertyDefinition;
            MainPropertySubscriber.SubscribeTo(WrapperSetPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.HighestPostProcessing));

            // A false TryParse leaves Identifier unassigned by this constructor.
            if (Enum.TryParse("SetPropertyDefinition", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperSetPropertyDefinition.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSetPropertyDefinition.StorageType);
        public override bool WrapperWriteAccess => WrapperSetPropertyDefinition.WriteAccess;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition WrapperSetPropertyDefinition { get; }

        private ICollectionWrappingMember<ISetPropertyDefinitionItem> _itemsMember;
        /// <summary>
        /// Created once on first read and kept in _itemsMember, so every later read returns that
        /// member's Collection instead of building a new member.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ISetPropertyDefinitionItem> Items => (_itemsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem, ISetPropertyDefinitionItem>(WrapperSetPropertyDefinition.Items, this, "Items")).Collection;

        /// <summary>
        /// These properties all return the same wrapped definition, typed as the more general
        /// interfaces it derives from, so callers that expect one of those model types need no
        /// cast.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinition WrapperSimpleRowPropertyDefinition => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperSetPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperSetPropertyDefinition;

        public ISetPropertyDefinitionItem AddItem(string item)
        {
            // The addition happens on the wrapped definition, and the model item it returns is
            // then wrapped by the factory.
            var wrapperSetPropertyDefinitionItem = WrapperSetPropertyDefinition.AddItem(item);
            // Returns null instead of throwing when the factory's object does not implement
            // ISetPropertyDefinitionItem.
            return Registry.Factory.Create(wrapperSetPropertyDefinitionItem) as ISetPropertyDefinitionItem;
        }

        /// <summary>
        /// False when no wrapped definition is held, rather than an exception.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperSetPropertyDefinition?.IsAlive ?? false;
        
        public override void WrapperSignAllDerived()
        {
            // The base part is signed first, then the wrapped definition if one is held.
            base.WrapperSignAllDerived();
            WrapperSetPropertyDefinition?.SignAllDerived();
        }
    }
}
