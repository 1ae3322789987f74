/*
 * Adapts an event-log timed records group to the FullMdm API as an abstract class over the
 * records-group adapter. The constructor stores the wrapped group, subscribes to it, and builds
 * Identifier from the ObjectType parsed from the class name and the wrapped ObjectId. Getters
 * forward storage type, write access and the opening and closing times to the wrapped group,
 * converting enums through EnumConverter. Both Add...Directly methods create a record through the
 * event-log registry, passing this group's wrapper, and turn it into an API object through the
 * factory. Liveness and derived signing also defer to the wrapped group.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Collections;
using Welletec.Polynom.Wrapper.FullMdm.Collections.Changes;
using Welletec.Polynom.Wrapper.FullMdm.Containers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.StorageObjects;
using Welletec.Polynom.Wrapper.FullMdm.Extensions.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{   
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]       
    internal abstract class TimedRecordsGroup : Welletec.Polynom.Wrapper.FullMdm.Classes.RecordsGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITimedRecordsGroup
    {
        

        public TimedRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup wrapperTimedRecordsGroup, Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : 
                base(wrapperTimedRecordsGroup, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and the identifier block both read
            // WrapperTimedRecordsGroup. The identifier block dereferences it for ObjectId.
            this.WrapperTimedRecordsGroup = wrapperTimedRecordsGroup;
            MainPropertySubscriber.SubscribeTo(this.WrapperTimedRecordsGroup,  new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.High),  Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Regular);
            {
                // Identifier is assigned only when the enum has a member named exactly
                // "TimedRecordsGroup"; otherwise TryParse returns false and it is left untouched
                // here.
                Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType _ObjectType;if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("TimedRecordsGroup", out _ObjectType))
                {
                    this.Identifier = new Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier(_ObjectType,  ((Welletec.Polynom.Engine.Common.Interfaces.IIdentificable)this.WrapperTimedRecordsGroup).ObjectId);
                }
            }
        }

        
        public override Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType WrapperStorageType
        {
            get
            {
                // Converts the wrapped group's StorageType into the FullMdm ObjectStorageType on
                // every read, with no cached value.
                return Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter.ToObjectStorageType(this.WrapperTimedRecordsGroup.StorageType);
            }
        
        }

        public override bool WrapperWriteAccess
        {
            get
            {
                return this.WrapperTimedRecordsGroup.WriteAccess;
            }
        
        }
        
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup AddTransactionRecordsGroupDirectly(System.DateTime openingDateTime, System.DateTime closingDateTime, Welletec.Polynom.Wrapper.FullMdm.Enums.TransactionRecordsGroupResult result)
        {
            // The registry receives this group's wrapper as its first argument, and result is
            // converted to the wrapper enum before the call.
            var wrapperTransactionRecordsGroup = this.Registry.EventLogRecordsModelRegistry.CreateTransactionRecordsGroup(this.WrapperTimedRecordsGroup, openingDateTime, closingDateTime, Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter.FromTransactionRecordsGroupResult(result));
            // A direct cast, so an InvalidCastException is thrown if the factory returns anything
            // that is not an ITransactionRecordsGroup.
            return (Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup)this.Registry.Factory.Create(wrapperTransactionRecordsGroup);
        }
                
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord AddEventRecordDirectly(System.String message, System.DateTime dateTime, [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.DontNeedValidChecking)]Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject loggedObject, Welletec.Polynom.Wrapper.FullMdm.Enums.EventRecordType type, [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.DontNeedValidChecking)]Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference reference)
        {
            // A null loggedObject is accepted. For example, logging with no object passes ObjectId
            // 0 and TypeId 0 to the registry.
            var loggedObjectId = loggedObject?.ObjectId ?? 0;
            var loggedObjectTypeId = loggedObject?.TypeId ?? 0;
            // A null reference is passed on as Guid.Empty instead of failing.
            var referenceId = reference?.Id ?? Guid.Empty;
            var wrapperEventRecord = this.Registry.EventLogRecordsModelRegistry.CreateEventRecord(this.WrapperTimedRecordsGroup, message, dateTime, loggedObjectId, loggedObjectTypeId, Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter.FromEventRecordType(type), referenceId);
            // Same direct-cast rule as above: a factory result that is not an IEventRecord throws
            // InvalidCastException.
            return (Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord)this.Registry.Factory.Create(wrapperEventRecord);
        }
        
        
        
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]              
        public System.DateTime OpeningDateTime
        {
            get
            {
                // A read-through with no setter, so the opening and closing times can only change
                // on the wrapped group.
                return this.WrapperTimedRecordsGroup.OpeningDateTime;
            }
        
        }
        
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]              
        public System.DateTime ClosingDateTime
        {
            get
            {
                return this.WrapperTimedRecordsGroup.ClosingDateTime;
            }
        
        }        

        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup WrapperTimedRecordsGroup { get; }
        /// <summary>
        /// Returns the same wrapped object through its IRecordsGroup view, so both properties
        /// always yield one instance.
        /// </summary>
        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup => WrapperTimedRecordsGroup;

		public override bool WrapperIsAlive()
		{
		    // Comparing with true turns a null wrapper, as well as a false IsAlive, into false.
		    return WrapperTimedRecordsGroup?.IsAlive == true;
		}

	    public override void WrapperSignAllDerived()
	    {
	        // Base signing runs first, then the wrapped group's own; the null-conditional skips
	        // the second step when there is no wrapper.
	        base.WrapperSignAllDerived();
	        WrapperTimedRecordsGroup?.SignAllDerived();
	    }
    }
}
