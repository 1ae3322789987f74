/*
 * Exposes a notifications-model notification sender as an API object whose members delegate to the
 * wrapped sender. On every access, the mail notification sender is read from it and turned into
 * its API wrapper through Registry.Factory. The notification types flag set is converted between
 * the model and API enums by EnumConverter in both directions. Liveness and derived-data signing
 * defer to the wrapped sender when it implements the matching interface.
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
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using INotificationSystem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INotificationSystem;
using IMailNotificationSystem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMailNotificationSystem;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Интерфейсная обертка менеджера отправки уведомлений
	/// Generation model type: ClientAndServer
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class NotificationSystem : ApiObject, INotificationSystem
    {
		public NotificationSystem(Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem wrapperNotificationSystem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
        WrapperNotificationSystem = wrapperNotificationSystem;
		// Subscribes the base's MainPropertySubscriber to the wrapped sender, which is why the
		// property must be assigned on the line before.
		this.MainPropertySubscriber.SubscribeTo(WrapperNotificationSystem);
        // Parsing the member's own name succeeds, so the identifier pairs
        // ObjectType.NotificationSystem with the wrapped sender's ObjectId.
        if (Enum.TryParse(nameof(ObjectType.NotificationSystem), out ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, WrapperNotificationSystem.ObjectId);
        }


        /// <summary>
        /// Storage type and write access are not held here; each read asks the wrapped sender and
        /// maps its storage enum to the API type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperNotificationSystem.StorageType);
        public override bool WrapperWriteAccess => WrapperNotificationSystem.WriteAccess;

        
        /// <summary>
        /// Интерфейсная обертка менеджера отправки почтовых уведомлений
        /// </summary>
		
		[MetaMemberType(MemberTypes.Attribute)]
        public IMailNotificationSystem MailNotificationSystem => Registry.Factory.Create(WrapperNotificationSystem.MailNotificationSystem) as IMailNotificationSystem;

        /// <summary>
        /// Типы уведомлений
        /// </summary>
		
		[MetaMemberType(MemberTypes.Attribute)]
        public Welletec.Polynom.Wrapper.FullMdm.Enums.NotificationTypes NotificationTypes
        {
        	get => EnumConverter.ToNotificationTypes(WrapperNotificationSystem.NotificationTypes);
        	// The setter converts the API value to the model enum and writes it straight to the
        	// wrapped sender; nothing is cached on this wrapper.
        	set => WrapperNotificationSystem.NotificationTypes = EnumConverter.FromNotificationTypes(value);
        }

        /// <summary>
        /// Интерфейсная обертка менеджера отправки уведомлений
        /// </summary>
		public Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem WrapperNotificationSystem { get; }
        
		/// <summary>
		/// Returns false when the wrapped sender is dead or does not implement IAbleToDie.
		/// </summary>
		public override bool WrapperIsAlive() => (WrapperNotificationSystem as IAbleToDie)?.IsAlive ?? false;
		public override void WrapperSignAllDerived()
		{
			// Base signing runs before the wrapped sender's own SignAllDerived, which is skipped
			// if the sender is not an IModelObject.
			base.WrapperSignAllDerived();
			(WrapperNotificationSystem as IModelObject)?.SignAllDerived();
		}
	}
}
