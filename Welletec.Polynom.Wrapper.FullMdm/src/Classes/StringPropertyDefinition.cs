/*
 * Wraps a string property definition from the properties model so that it can be used through the
 * FullMdm API interface. The constructor stores the wrapped object and subscribes the base class's
 * MainPropertySubscriber to it at very low priority. It also builds the identifier from the
 * matching ObjectType member and the wrapped ObjectId. Storage type, write access and liveness are
 * read through from the wrapped object on each call. Raw values are deserialized by turning them
 * into a string proxy and letting the registry factory build the value data.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using System.ComponentModel;
using Welletec.Polynom.Engine.Common.Interfaces;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    // wrapper class
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    internal partial class StringPropertyDefinition : PropertyDefinition, IStringPropertyDefinition
    {
        public StringPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition wrapperStringPropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperStringPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperStringPropertyDefinition = wrapperStringPropertyDefinition;
            // The cast to IPublisher throws InvalidCastException if the wrapped definition does
            // not implement it, so construction fails instead of leaving the wrapper unsubscribed.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperStringPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.VeryLow));
            // Identifier is set only when ObjectType has a member with exactly this name;
            // otherwise it keeps whatever the base constructor left.
            if (Enum.TryParse("StringPropertyDefinition", out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperStringPropertyDefinition.ObjectId);
        }

        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperStringPropertyDefinition.StorageType);

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperStringPropertyDefinition.WriteAccess;

        // wrapper member for API interface calls
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition WrapperStringPropertyDefinition { get; }
        /// <summary>
        /// These members return the one stored instance, typed as each interface it implements, so
        /// API calls reach the same wrapped object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperStringPropertyDefinition;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperStringPropertyDefinition;

        // trivial wrapper-to-api converting methods

        public override IPropertyValueData ToApiPropValueDataDeserializeInternal(object propertyValue)
        {
            // Any input is reduced to its ToString() text, so an int 42 becomes "42"; a null
            // propertyValue throws NullReferenceException here.
            Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.StringPropertyValueProxy wrapperPropertyValue =
                new(propertyValue.ToString(), Registry.PropertiesModelRegistry.CommonModelRegistry);

            // The factory decides the concrete IPropertyValueData type built around the proxy.
            return Registry.Factory.CreatePropertyValueData(wrapperPropertyValue);
        }

        /// <summary>
        /// Yields false both when the wrapped object is not IAbleToDie and when it reports it is
        /// dead.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperStringPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
        public override void WrapperSignAllDerived()
        {
            // The base runs first, then the wrapped object; if it is not an IModelObject the
            // second step is skipped silently.
            base.WrapperSignAllDerived();
            (WrapperStringPropertyDefinition as IModelObject)?.SignAllDerived();
        }
    }
}
