/*
 * Wraps an RTF property definition from the underlying property model as a full MDM API object,
 * and forwards storage type, write access, liveness and derivation signing to it. The constructor
 * hands the wrapped definition to the PropertyDefinition base and stores it. It then registers it
 * with MainPropertySubscriber and builds an identifier from the object type name and the wrapped
 * object's id. The Wrapper* properties return that one stored instance, typed as each interface it
 * implements, so code that expects any of those views reaches the same object.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
#pragma warning disable CS1591

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class RtfPropertyDefinition : 
        PropertyDefinition, IRtfPropertyDefinition
    {
    /// <summary>
    /// Set once in the constructor; every Wrapper* property below reads this field.
    /// </summary>
    private readonly Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition _wrapperRtfPropertyDefinition;
        public RtfPropertyDefinition(Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition wrapperRtfPropertyDefinition, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperRtfPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            _wrapperRtfPropertyDefinition = wrapperRtfPropertyDefinition;
                // Subscribes through the field, so the assignment above has to come first; the
                // subscription uses medium priority and weak-referenced mode.
                MainPropertySubscriber.SubscribeTo(_wrapperRtfPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Medium), SubscriptionMode.WeakReferenced);
            // The type is found by parsing a literal name; if ObjectType has no member with that
            // name, this constructor leaves Identifier unassigned.
            if (Enum.TryParse<ObjectType>("RtfPropertyDefinition", out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperRtfPropertyDefinition.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType
        {
           // Maps the wrapped object's storage type to this API's ObjectStorageType through
           // EnumConverter on every read.
           get{ return Helpers.EnumConverter.ToObjectStorageType(WrapperRtfPropertyDefinition.StorageType);}
        }
        public override bool WrapperWriteAccess
        {
           get{ return WrapperRtfPropertyDefinition.WriteAccess;}
        }
        public Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition WrapperRtfPropertyDefinition => _wrapperRtfPropertyDefinition;
        /// <summary>
        /// This and the following views each return the stored definition through an implicit
        /// reference conversion, so no other object is involved.
        /// </summary>
        public Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperRtfPropertyDefinition;
        public Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperRtfPropertyDefinition;
        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperRtfPropertyDefinition;
        /// <summary>
        /// RTF definitions always opt into value hashing.
        /// </summary>
        public override bool UseValueHash()
        {
            return true;
        }
        public override bool WrapperIsAlive()
        {
            // A null wrapped definition reports not alive instead of throwing.
            return WrapperRtfPropertyDefinition?.IsAlive ?? false;
        }
        public override void WrapperSignAllDerived()
        {
            // The base signing runs first, then the wrapped definition's own SignAllDerived; that
            // second step is skipped when the wrapped definition is null.
            base.WrapperSignAllDerived();
            WrapperRtfPropertyDefinition?.SignAllDerived();
        }
    }
}
