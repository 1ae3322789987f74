/*
 * Provides the wrapper-side model object for a simple row property definition. It holds the
 * underlying ISimpleRowPropertyDefinition and exposes it through several interface-typed
 * properties. Adding and removing items calls the wrapped definition through methods on the
 * property-definition event logger, and the registry factory turns newly added items into model
 * objects. The constructor subscribes to the wrapped object and sets an API identifier. The Items
 * collection is built on first read and reused after that.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using System;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract partial class SimpleRowPropertyDefinition : RowPropertyDefinition, Interfaces.ISimpleRowPropertyDefinition
    {
        public SimpleRowPropertyDefinition(
            ISimpleRowPropertyDefinition wrapperSimpleRowPropertyDefinition,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper
        ) : base(wrapperSimpleRowPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperSimpleRowPropertyDefinition = wrapperSimpleRowPropertyDefinition;
            // The wrapped definition must be assigned before this call, because it is the object
            // being subscribed to, with normal priority and default mode.
            MainPropertySubscriber.SubscribeTo(WrapperSimpleRowPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Default);
            // If "SimpleRowPropertyDefinition" is not a member of ObjectType, TryParse returns
            // false and this constructor leaves Identifier unassigned.
            if (Enum.TryParse<ObjectType>("SimpleRowPropertyDefinition", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperSimpleRowPropertyDefinition.ObjectId);
            }
        }
        /// <summary>
        /// Resolved through the registry on every access rather than cached.
        /// </summary>
        PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;
        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSimpleRowPropertyDefinition.StorageType);
        public override bool WrapperWriteAccess => WrapperSimpleRowPropertyDefinition.WriteAccess;
        public Interfaces.ISimpleRowPropertyDefinitionItem AddItem(string item)
        {
            // The delegate performs the actual AddItem on the wrapped definition. The logger
            // receives it with the definition and the new name, and its result is passed to the
            // factory.
            var wrapperRowPropertyDefinitionItem = PropertyDefinitionLogger.LogAddingRowItem(
                (propertyDefinition, newItemName) => propertyDefinition.AddItem(newItemName),
                WrapperSimpleRowPropertyDefinition,
                item
            );

            // The `as` cast yields null if the factory's object is not an
            // ISimpleRowPropertyDefinitionItem.
            return Registry.Factory.Create(wrapperRowPropertyDefinitionItem) as Interfaces.ISimpleRowPropertyDefinitionItem;
        }
        public bool RemoveItem(string item)
        {
            // WrapperPropertyDefinition returns the same wrapped simple definition, so this cast
            // only gives null if that object is null.
            var propertyDefinition = (WrapperPropertyDefinition as ISimpleRowPropertyDefinition)!;
            // Matches on exact Value. If several items share the value, only the first match is
            // removed. If none match, the method returns false without logging anything.
            var simplePropertyDefinitionItem = propertyDefinition.Items.FirstOrDefault(t => t.Value == item);
            if (simplePropertyDefinitionItem is null)
            {
                return false;
            }
            // The delegate ignores its definition argument and deletes the item directly.
            PropertyDefinitionLogger.LogRemovingRowItem(
                (_, enumItem) => enumItem.Delete(),
                propertyDefinition,
                simplePropertyDefinitionItem
            );
            return true;
        }
        /// <summary>
        /// Stays null until Items is first read.
        /// </summary>
        ICollectionWrappingMember<Interfaces.ISimpleRowPropertyDefinitionItem>? _itemsMember;
        /// <summary>
        /// Wraps the underlying Items under the member name "Items" with this object as owner. The
        /// cached member's Collection is returned on every later read.
        /// </summary>
        public IModelCollection<Interfaces.ISimpleRowPropertyDefinitionItem> Items => (_itemsMember ??= Registry.Factory.CreateCollectionMember<ISimpleRowPropertyDefinitionItem, Interfaces.ISimpleRowPropertyDefinitionItem>(WrapperSimpleRowPropertyDefinition.Items, this, "Items")).Collection;

        public ISimpleRowPropertyDefinition WrapperSimpleRowPropertyDefinition { get; }
        public IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperSimpleRowPropertyDefinition;
        public IPropertyDefinition WrapperPropertyDefinition => WrapperSimpleRowPropertyDefinition;
        public IDeleteable WrapperDeleteableApiObject => WrapperSimpleRowPropertyDefinition;
        public ICodeableApiObject WrapperCodeableApiObject => WrapperSimpleRowPropertyDefinition;
        public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperSimpleRowPropertyDefinition;
        public IBaseGroupMember WrapperBaseGroupMember => WrapperSimpleRowPropertyDefinition;
        public IPropertyQualifier WrapperPropertyQualifier => WrapperSimpleRowPropertyDefinition;
        public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperSimpleRowPropertyDefinition;
        public IAbleToHaveName WrapperAbleToHaveName => WrapperSimpleRowPropertyDefinition;
        public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperSimpleRowPropertyDefinition;
        /// <summary>
        /// If the wrapped object is null, the null-conditional makes this return false.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperSimpleRowPropertyDefinition?.IsAlive ?? false;
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            // Runs after the base step, so the wrapped object is signed last.
            WrapperSimpleRowPropertyDefinition?.SignAllDerived();
        }
    }
}
