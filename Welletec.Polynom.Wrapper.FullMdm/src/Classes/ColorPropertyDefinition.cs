/*
 * Wraps a lower-level color property definition so the registry can work with it. The constructor
 * keeps the wrapped object, subscribes to it and builds the identifier from it. Storage type,
 * write access, liveness and derived signing all read from or call into that object. Every
 * interface-typed Wrapper property returns that same object, seen through a different interface,
 * so callers of any of them reach one shared underlying definition.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Цветовое определение свойства <exception cref="m:Welletec.Polynom.Wrapper.FullMdm.Classes.ColorPropertyDefinition"></exception>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class ColorPropertyDefinition : PropertyDefinition, Interfaces.IColorPropertyDefinition
    {
        #region Constructors
        /// <summary>
        /// The same wrapped definition goes to the base constructor and is also kept here under its
        /// color-specific type.
        /// </summary>
        public ColorPropertyDefinition(IColorPropertyDefinition wrapperColorPropertyDefinition,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperColorPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // This must be set before the two steps below, because both read the wrapped
            // definition through this property.
            WrapperColorPropertyDefinition = wrapperColorPropertyDefinition;
            // MainPropertySubscriber comes from the base class. It subscribes to changes of the
            // wrapped definition at medium priority, so changes there reach this wrapper.
            MainPropertySubscriber.SubscribeTo(WrapperColorPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Medium));

            // The enum member is looked up by its name as text. If ObjectType has no member
            // spelled exactly "ColorPropertyDefinition", the parse fails and this constructor
            // leaves Identifier as the base constructor set it.
            if (Enum.TryParse("ColorPropertyDefinition", out ObjectType type))
            {
                // The identifier pairs the parsed object type with the wrapped object's own
                // ObjectId, so it follows that id and not one made here.
                Identifier = new(type, WrapperColorPropertyDefinition.ObjectId);
            }
        }
        #endregion
        #region Overrides
        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => WrapperColorPropertyDefinition.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperColorPropertyDefinition.WriteAccess;
        #endregion
        #region Methods
        /// <inheritdoc cref="IColorPropertyDefinition.WrapperColorPropertyDefinition" />
        public IColorPropertyDefinition WrapperColorPropertyDefinition { get; }

        /// <inheritdoc cref="IPropertyDefinition.WrapperPropertyDefinition" />
        public IPropertyDefinition WrapperPropertyDefinition => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IDeleteableApiObject.WrapperDeleteableApiObject" />
        public IDeleteable WrapperDeleteableApiObject => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="ICodeableApiObject.WrapperCodeableApiObject" />
        public ICodeableApiObject WrapperCodeableApiObject => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IAbsoluteCodeableApiObject.WrapperAbsoluteCodeableApiObject" />
        public IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IBaseGroupMember.WrapperBaseGroupMember" />
        public IBaseGroupMember WrapperBaseGroupMember => WrapperColorPropertyDefinition;
        
        /// <inheritdoc cref="IPropertyQualifier.WrapperPropertyQualifier" />
        public IPropertyQualifier WrapperPropertyQualifier => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IAbleToHaveChangeableName.WrapperAbleToHaveChangeableName" />
        public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IAbleToHaveName.WrapperAbleToHaveName" />
        public IAbleToHaveName WrapperAbleToHaveName => WrapperColorPropertyDefinition;

        /// <inheritdoc cref="IAbleToHaveDescription.WrapperAbleToHaveDescription" />
        public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperColorPropertyDefinition;

        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // The wrapped object is tested with an as-cast. If it does not implement IAbleToDie,
            // or the reference is null, the result is false and no exception is thrown.
            return (WrapperColorPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
        }

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // Base signing runs first, then the wrapped object's own SignAllDerived. That second
            // call is skipped when the wrapped object is not an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperColorPropertyDefinition as IModelObject)?.SignAllDerived();
        }
        #endregion
    }
}
