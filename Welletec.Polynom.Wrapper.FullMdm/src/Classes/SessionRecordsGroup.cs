/*
 * Exposes a session records group from the event-log model through the FullMdm API by holding the
 * wrapped group and forwarding reads, deletion and liveness checks to it. The constructor stores
 * the wrapped group before it subscribes to it and builds the identifier, so later members all
 * read through that one reference. Storage type and session result pass through EnumConverter,
 * while the user and the transaction groups become API objects through Registry.Factory. The base
 * TimedRecordsGroup receives the same wrapped group, registry, subscriptions manager and id
 * mapper.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class SessionRecordsGroup : TimedRecordsGroup, ISessionRecordsGroup
    {
        public SessionRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup wrapperSessionRecordsGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperSessionRecordsGroup, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and identifier lines below both read this
            // property.
            WrapperSessionRecordsGroup = wrapperSessionRecordsGroup;
            MainPropertySubscriber.SubscribeTo(WrapperSessionRecordsGroup, new SubscriptionInfo(SubscriptionPriority.HighestPostProcessing));

            // If ObjectType has no member with this name, TryParse returns false and this
            // constructor does not assign Identifier.
            if (Enum.TryParse("SessionRecordsGroup", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperSessionRecordsGroup.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSessionRecordsGroup.StorageType);
        public override bool WrapperWriteAccess => WrapperSessionRecordsGroup.WriteAccess;

        private ICollectionWrappingMember<ITransactionRecordsGroup> _transactionRecordsGroupsMember;
        /// <summary>
        /// The collection member is built on first access and cached by ??=, so every later read
        /// returns the Collection of that same member.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups => (_transactionRecordsGroupsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup, ITransactionRecordsGroup>(WrapperSessionRecordsGroup.TransactionRecordsGroups, this, "TransactionRecordsGroups")).Collection;

        [MetaMemberType(MemberTypes.Attribute)]
        public SessionRecordsGroupResult SessionResult => EnumConverter.ToSessionRecordsGroupResult(WrapperSessionRecordsGroup.SessionResult);

        [MetaMemberType(MemberTypes.Role)]
        public IUser User => Registry.Factory.Create(WrapperSessionRecordsGroup.User) as IUser;

        [MetaMemberType(MemberTypes.Attribute)]
        public string ModuleName => WrapperSessionRecordsGroup.ModuleName;

        [MetaMemberType(MemberTypes.Attribute)]
        public string MachineName => WrapperSessionRecordsGroup.MachineName;

        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup WrapperSessionRecordsGroup { get; }
        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup WrapperTimedRecordsGroup => WrapperSessionRecordsGroup;
        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup => WrapperSessionRecordsGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperSessionRecordsGroup;

        public void Delete() => WrapperSessionRecordsGroup.Delete();

        /// <summary>
        /// Reports false rather than throwing when no wrapped group is held.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperSessionRecordsGroup?.IsAlive ?? false;
        
        public override void WrapperSignAllDerived()
        {
            // The base part is signed before the wrapped group, and the null-conditional call
            // skips the wrapped group when none is held.
            base.WrapperSignAllDerived();
            WrapperSessionRecordsGroup?.SignAllDerived();
        }
    }
}
