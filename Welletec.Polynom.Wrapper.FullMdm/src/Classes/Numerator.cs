/*
 * Exposes a document numerator from the common model as an API object by delegating to the wrapped
 * numerator. The counter is read-only here, while the start number and number template pass reads
 * and writes straight through. ResetCounter hands the reset to the wrapped numerator. The owner is
 * turned into its API wrapper by Registry.Factory on each read, and liveness and derived-data
 * signing defer to the wrapped numerator when it implements the matching interface.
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
using INumerator = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INumerator;
using INumeratorOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INumeratorOwner;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Интерфейсная обертка нумератора документов
	/// Generation model type: ClientAndServer
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Numerator : ApiObject, INumerator
    {
		/// <summary>
		/// The owner, counter and template members all read the numerator given here; the registry,
		/// subscription manager and id mapper go to the ApiObject base.
		/// </summary>
		public Numerator(Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator wrapperNumerator, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
        WrapperNumerator = wrapperNumerator;
		// Subscribes the base's MainPropertySubscriber to the wrapped numerator, so the assignment
		// above has to come first.
		this.MainPropertySubscriber.SubscribeTo(WrapperNumerator);
        // Parsing the member's own name succeeds, so the identifier combines ObjectType.Numerator
        // with the wrapped numerator's ObjectId.
        if (Enum.TryParse(nameof(ObjectType.Numerator), out ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, WrapperNumerator.ObjectId);
        }


        /// <summary>
        /// Each read asks the wrapped numerator; EnumConverter maps its storage enum to the API's
        /// ObjectStorageType.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperNumerator.StorageType);
        public override bool WrapperWriteAccess => WrapperNumerator.WriteAccess;

        
        /// <summary>
        /// Интерфейсная обертка владельца нумератора
        /// </summary>
		
		[MetaMemberType(MemberTypes.Role)]
        public INumeratorOwner Owner => Registry.Factory.Create(WrapperNumerator.Owner) as INumeratorOwner;

        /// <summary>
        /// Значение счетчика
        /// </summary>
		
		[MetaMemberType(MemberTypes.Attribute)]
        public ulong Counter => WrapperNumerator.Counter;

        /// <summary>
        /// Начальное значение счетчика
        /// </summary>
		
		[MetaMemberType(MemberTypes.Attribute)]
        public ulong CounterStartNumber { get => WrapperNumerator.CounterStartNumber; set => WrapperNumerator.CounterStartNumber = value; }

        /// <summary>
        /// Шаблон нумерации
        /// </summary>
		
		[MetaMemberType(MemberTypes.Attribute)]
        public string NumberTemplate { get => WrapperNumerator.NumberTemplate; set => WrapperNumerator.NumberTemplate = value; }

        /// <summary>
        /// Интерфейсная обертка нумератора документов
        /// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator WrapperNumerator { get; }
        
        /// <summary>
        /// Сброс счетчика.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void ResetCounter()
                {
            // The operation carries the Unsafe option in its metadata. The wrapper only forwards
            // the call, so the counter's value afterwards is decided by the wrapped numerator.
            WrapperNumerator.ResetCounter();
        }

		/// <summary>
		/// False when the wrapped numerator is dead or does not implement IAbleToDie.
		/// </summary>
		public override bool WrapperIsAlive() => (WrapperNumerator as IAbleToDie)?.IsAlive ?? false;
		public override void WrapperSignAllDerived()
		{
			// Runs base signing first, then the wrapped numerator's SignAllDerived if it is an
			// IModelObject.
			base.WrapperSignAllDerived();
			(WrapperNumerator as IModelObject)?.SignAllDerived();
		}
	}
}
