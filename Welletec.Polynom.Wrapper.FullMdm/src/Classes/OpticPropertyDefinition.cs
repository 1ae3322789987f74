/*
 * Exposes an optical property definition from the properties model as an API object, built on the
 * PropertyDefinition wrapper, which receives the same wrapped definition. This partial class adds
 * a handle typed to the optical interface. It also adds a set of properties that expose that one
 * object under each interface it implements, such as deleteable, codeable, group member and named,
 * for code that works against those interfaces. Storage type, write access, liveness and
 * derived-data signing defer to the wrapped definition.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using System.Security.Cryptography.X509Certificates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions;
using Welletec.Polynom.Engine.Runtimemodel;
using System.Collections.Immutable;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Интерфейсная обертка оптического свойства
	/// Generation model type: ClientAndServer
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class OpticPropertyDefinition : PropertyDefinition, IOpticPropertyDefinition
    {
		/// <summary>
		/// The same model object goes to the base PropertyDefinition and is kept here under its
		/// narrower optical type.
		/// </summary>
		public OpticPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition wrapperOpticPropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperOpticPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
        WrapperOpticPropertyDefinition = wrapperOpticPropertyDefinition;
		// Registers the wrapped definition with MainPropertySubscriber; this reads the property
		// assigned just above, so the order matters.
		this.MainPropertySubscriber.SubscribeTo(WrapperOpticPropertyDefinition);
        // Runs after the base constructor, so this identifier, pairing
        // ObjectType.OpticPropertyDefinition with the wrapped ObjectId, replaces any the base set;
        // parsing the member's own name succeeds.
        if (Enum.TryParse(nameof(ObjectType.OpticPropertyDefinition), out ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, WrapperOpticPropertyDefinition.ObjectId);
        }


        /// <summary>
        /// These overrides read from the optical wrapped object on each call; EnumConverter maps
        /// the model storage enum to ObjectStorageType.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperOpticPropertyDefinition.StorageType);
        public override bool WrapperWriteAccess => WrapperOpticPropertyDefinition.WriteAccess;

        /// <summary>
        /// Интерфейсная обертка оптического свойства
        /// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition WrapperOpticPropertyDefinition { get; }
		/// <summary>
		/// Each of these properties returns the one wrapped definition typed as another interface.
		/// The conversions are implicit, so the compiler checks that the optical definition
		/// implements every one of them, and no new object is made.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperOpticPropertyDefinition;
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperOpticPropertyDefinition;

		/// <summary>
		/// False when the wrapped definition is dead or does not implement IAbleToDie.
		/// </summary>
		public override bool WrapperIsAlive() => (WrapperOpticPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
		public override void WrapperSignAllDerived()
		{
			// Base signing runs first, then the wrapped definition's SignAllDerived if it is an
			// IModelObject; otherwise that step is skipped.
			base.WrapperSignAllDerived();
			(WrapperOpticPropertyDefinition as IModelObject)?.SignAllDerived();
		}
	}
}
