/*
 * Wraps an integer enumeration property definition, exposing its items as IEnumIntItem wrappers.
 * Adding and removing items is routed through the property-definition event logger, which receives
 * the real mutation as a callback. The object-typed AddItem, RemoveItem and value-data overloads
 * cast their argument and forward to the typed overloads. The Contains overloads pass straight
 * through to the wrapped definition. The Items collection wrapper is built lazily through the
 * registry factory on first access and reused afterwards.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using System.Linq;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class EnumIntPropertyDefinition : EnumWithDescriptionPropertyDefinition, IEnumIntPropertyDefinition
    {
        /// <summary>
        /// Cache for the Items collection wrapper; it stays null until Items is first read.
        /// </summary>
        private ICollectionWrappingMember<IEnumIntItem> _itemsMember = default;

        public EnumIntPropertyDefinition(Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition wrapperEnumIntPropertyDefinition,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperEnumIntPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperEnumIntPropertyDefinition = wrapperEnumIntPropertyDefinition;

            // Subscribes to the wrapped definition so that its changes reach this wrapper's
            // subscriber.
            MainPropertySubscriber.SubscribeTo(WrapperEnumIntPropertyDefinition);

            // Sets the identifier only if ObjectType defines a member with this exact name.
            if (System.Enum.TryParse("EnumIntPropertyDefinition", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperEnumIntPropertyDefinition.ObjectId);
        }

        /// <summary>
        /// Looked up from the registry on each access, not stored.
        /// </summary>
        private PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;

        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperEnumIntPropertyDefinition.StorageType);

        public override bool WrapperWriteAccess => WrapperEnumIntPropertyDefinition.WriteAccess;

        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition WrapperEnumIntPropertyDefinition { get; }

        #region wrapper аналоги методов

        /// <summary>
        /// Finds the first wrapped item whose Value matches; for example, with items 1 and 2,
        /// RemoveItem(3) returns false without logging, while RemoveItem(2) logs the removal and
        /// returns true.
        /// </summary>
        public bool RemoveItem(int value)
        {
            var itemToRemove = WrapperEnumIntPropertyDefinition.Items.FirstOrDefault(t => t.Value == value);
            if (itemToRemove == null)
                return false;
            // The callback deletes the item the logger passes back, so the deletion happens during
            // the logging call.
            PropertyDefinitionLogger.LogRemovingEnumIntItem((propertyDefinition, enumItem) => { enumItem.Delete(); },
                WrapperEnumIntPropertyDefinition, itemToRemove);
            return true;
        }

        #endregion

        #region явные реализации интерфейсов

        public override IEnumWithDescriptionItem AddItem(object value, string description = null)
        {
            // Unboxing cast: a boxed value that is not an int throws InvalidCastException, and
            // null throws NullReferenceException.
            return AddItem((int)value, description);
        }

        public override bool RemoveItem(object value)
        {
            // Same unboxing rule as AddItem; only a boxed int reaches the typed overload.
            return RemoveItem((int)value);
        }
        #endregion

        #region wrapper аналоги свойств

        /// <summary>
        /// Элементы перечисления
        /// </summary>
        public Common.Extensions.Model.IModelCollection<IEnumIntItem> Items => (_itemsMember ?? (_itemsMember = Registry.Factory.CreateCollectionMember<
                    Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem,
                    IEnumIntItem>(WrapperEnumIntPropertyDefinition.Items, this, nameof(Items)))).Collection;

        #endregion

        /// <summary>
        /// Each of these properties returns the same wrapped definition, typed as one of the
        /// interfaces it implements.
        /// </summary>
        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition => WrapperEnumIntPropertyDefinition;

        public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperEnumIntPropertyDefinition;

        public Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperEnumIntPropertyDefinition;

        public Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperEnumIntPropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperEnumIntPropertyDefinition;

        public override bool Contains(object value)
        {
            // The value is passed on unconverted, so matching is left entirely to the wrapped
            // definition.
            return WrapperEnumWithDescriptionPropertyDefinition.Contains(value);
        }

        public override bool Contains(object value, string description)
        {
            return WrapperEnumWithDescriptionPropertyDefinition.Contains(value, description);
        }

        public bool Contains(int value)
        {
            // Typed overload that goes to the int-specific wrapped definition rather than the base
            // view.
            return WrapperEnumIntPropertyDefinition.Contains(value);
        }

        public bool Contains(int value, string description)
        {
            return WrapperEnumIntPropertyDefinition.Contains(value, description);
        }

        /// <summary>
        /// Returns true only when the wrapped definition implements IAbleToDie and reports that it
        /// is alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperEnumIntPropertyDefinition as Common.Extensions.Model.IAbleToDie)?.IsAlive == true;

        public override void WrapperSignAllDerived()
        {
            // Runs the base step first, then signs the wrapped definition if it is a model object.
            base.WrapperSignAllDerived();
            (WrapperEnumIntPropertyDefinition as Common.Extensions.Model.IModelObject)?.SignAllDerived();
        }

        public IEnumIntItem AddItem(int value, string description = null)
        {
            // The logger hands the wrapped definition back into the callback, which creates the
            // raw item; the logger then returns that item.
            var item = PropertyDefinitionLogger.LogAddingEnumIntItem((propertyDefinition, newValue, newDescription) => 
                propertyDefinition.AddItem(newValue, newDescription),
                WrapperEnumIntPropertyDefinition, value, description);

            // The raw item returned by the logger is wrapped through the factory before being
            // returned.
            return Registry.Factory.CreateEnumIntItem(item);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override IEnumWithDescriptionPropertyValueData CreateEnumWithDescriptionPropertyValueData(IEnumWithDescriptionItem value)
        {
            // The cast throws InvalidCastException if the item is not an IEnumIntItem.
            return CreateEnumIntPropertyValueData((IEnumIntItem)value);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumIntPropertyValueData CreateEnumIntPropertyValueData(IEnumIntItem value)
        {
            // Unpacks the item's value and description and forwards them to the overload that
            // takes them separately.
            return CreateEnumIntPropertyValueData(value.Value, value.Description);
        }
    }
}
