/*
 * Adapts an underlying definition of an enumeration whose items are doubles with optional
 * descriptions to the FullMdm API. It also keeps that definition reachable under each of its base
 * interface types. The constructor stores the underlying definition, subscribes to its changes and
 * sets the object identifier. Adding and removing items pass the real change to
 * PropertyDefinitionLogger as a delegate, so every edit goes through that logger. The object-typed
 * overloads unbox to double and forward to the typed ones, and Items builds its collection wrapper
 * once on first read.
 */
using System;
using System.Linq;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class EnumDoublePropertyDefinition : EnumWithDescriptionPropertyDefinition, IEnumDoublePropertyDefinition
    {
        /// <summary>
        /// Null until Items is first read; after that the same member is reused, so every read of
        /// Items returns the collection of one member.
        /// </summary>
        private ICollectionWrappingMember<IEnumDoubleItem> _itemsMember;

        public EnumDoublePropertyDefinition(
            Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition wrapperEnumDoublePropertyDefinition,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(
            wrapperEnumDoublePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperEnumDoublePropertyDefinition = wrapperEnumDoublePropertyDefinition;
            // The wrapper property is assigned first because both the subscription and the
            // identifier below read it.
            MainPropertySubscriber.SubscribeTo(WrapperEnumDoublePropertyDefinition);

            // If ObjectType has no member with exactly this name, Identifier keeps whatever the
            // base constructor left in it.
            if (Enum.TryParse("EnumDoublePropertyDefinition", out ObjectType type))
                Identifier =
                    new ApiObjectIdentifier(type, WrapperEnumDoublePropertyDefinition.ObjectId);
        }

        #region Wrapper

        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition WrapperEnumDoublePropertyDefinition { get; }

        public override ObjectStorageType WrapperStorageType =>
            WrapperEnumDoublePropertyDefinition.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperEnumDoublePropertyDefinition.WriteAccess;

        /// <summary>
        /// The first read creates the collection member over the underlying Items, with this object
        /// as owner and "Items" as member name; later reads skip the factory call.
        /// </summary>
        public IModelCollection<IEnumDoubleItem> Items =>
            (_itemsMember ?? (_itemsMember = Registry.Factory.CreateCollectionMember<
                Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem,
                IEnumDoubleItem>(WrapperEnumDoublePropertyDefinition.Items, this, "Items"))).Collection;

        public override IEnumWithDescriptionItem AddItem(object value, string? description = null)
        {
            // This is an unboxing cast, so value must be a boxed double: AddItem(1.0) works, while
            // AddItem(1) boxes an int and throws InvalidCastException.
            return AddItem((double) value, description);
        }

        public bool RemoveItem(double value)
        {
            // The match uses AreAboutEqual instead of ==, so a stored value that differs only by
            // rounding is still found. When several items match, only the first one is removed.
            var item = WrapperEnumDoublePropertyDefinition.Items.FirstOrDefault(t => value.AreAboutEqual(t.Value));
            if (item == null)
                return false;

            // The delete is handed to the logger as a delegate together with the underlying item,
            // so the removal runs inside the logger's call and is not made directly here.
            PropertyDefinitionLogger.LogRemovingEnumDoubleItem(
                (_, enumItem) => { enumItem.Delete(); },
                WrapperEnumDoublePropertyDefinition, item);
            return true;
        }

        /// <summary>
        /// Same unboxing rule as AddItem(object): a boxed int or float throws InvalidCastException
        /// instead of returning false.
        /// </summary>
        public override bool RemoveItem(object value) => RemoveItem((double) value);

        #endregion Wrapper

        #region Расширение (wrapping) свойств

        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition =>
            WrapperEnumDoublePropertyDefinition;

        public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition =>
            WrapperEnumDoublePropertyDefinition;

        public Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperEnumDoublePropertyDefinition;

        public IDeleteable WrapperDeleteableApiObject => WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject
            WrapperAbsoluteCodeableApiObject => WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Catalogization.IBaseGroupMember
            WrapperBaseGroupMember => WrapperEnumDoublePropertyDefinition;

        public Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier =>
            WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName =>
            WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperEnumDoublePropertyDefinition;

        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription =>
            WrapperEnumDoublePropertyDefinition;

        #endregion Расширение (wrapping) свойств

        #region Расширение (wrapping) методов

        /// <summary>
        /// The object overloads use the general enum interface of the same underlying definition,
        /// and the double overloads use its typed methods.
        /// </summary>
        public override bool Contains(object value) => WrapperEnumWithDescriptionPropertyDefinition.Contains(value);

        public override bool Contains(object value, string? description) => WrapperEnumWithDescriptionPropertyDefinition.Contains(value, description);

        public bool Contains(double value) => WrapperEnumDoublePropertyDefinition.Contains(value);

        public bool Contains(double value, string? description) => WrapperEnumDoublePropertyDefinition.Contains(value, description);

        #endregion Расширение (wrapping) методов

        #region Internal

        public override bool WrapperIsAlive()
        {
            // Returns false rather than throwing when no underlying definition was supplied.
            return WrapperEnumDoublePropertyDefinition?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base part is signed first, then this object's own underlying definition.
            base.WrapperSignAllDerived();

            WrapperEnumDoublePropertyDefinition?.SignAllDerived();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override IEnumWithDescriptionPropertyValueData CreateEnumWithDescriptionPropertyValueData(IEnumWithDescriptionItem value)
        {
            // The cast throws InvalidCastException for any item that is not an IEnumDoubleItem.
            return CreateEnumDoublePropertyValueData((IEnumDoubleItem)value);
        }

        #endregion Internal

        public IEnumDoubleItem AddItem(double value, string? description = null)
        {
            // The logger invokes the delegate with the underlying definition, value and
            // description, and returns the underlying item that AddItem created.
            var prop = PropertyDefinitionLogger.LogAddingEnumDoubleItem(
                (propertyDefinition, newValue, newDescription) => propertyDefinition.AddItem(newValue, newDescription),
                WrapperEnumDoublePropertyDefinition, value, description
            );

            // Each call wraps the new underlying item in a fresh item object from the factory.
            return Registry.Factory.CreateEnumDoubleItem(prop);
        }

        /// <summary>
        /// Looked up through the registry on every access, not cached.
        /// </summary>
        private PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;

        #region UserCode

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumDoublePropertyValueData CreateEnumDoublePropertyValueData(IEnumDoubleItem value)
        {
            // Forwards the item's Value and Description to the two-argument overload.
            return CreateEnumDoublePropertyValueData(value.Value, value.Description);
        }

        #endregion UserCode
    }
}
