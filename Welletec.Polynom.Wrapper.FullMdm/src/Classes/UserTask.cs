/*
 * Wraps a business-process user task as the FullMdm IUserTask API object, extending
 * BusinessProcessItem with the same wrapper instance. The constructor stores the specific wrapper,
 * subscribes to its property changes and sets the identifier. The
 * BusinessProcessDisplayStoredItems collection wrapper is created on first access and cached in a
 * soft reference.
 */
using System;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserTask : BusinessProcessItem, IUserTask
    {
        /// <summary>
        /// Filled by EnsureCollectionMember, through ref, the first time
        /// BusinessProcessDisplayStoredItems is read.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IBusinessProcessDisplayItemStored>> _businessProcessDisplayStoredItemsMember;
        public UserTask(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask wrapperUserTask, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperUserTask, registry, subscriptionsManager, objectIdMapper)
        {
            // The same object the base constructor received, kept here as the Tickets-model
            // IUserTask type.
            this.WrapperUserTask = wrapperUserTask;
            MainPropertySubscriber.SubscribeTo(this.WrapperUserTask, new SubscriptionInfo(), SubscriptionMode.External);
            // When "UserTask" parses as an ObjectType member, this replaces whatever Identifier
            // the base constructor set; otherwise the base value stays.
            if (Enum.TryParse<ObjectType>("UserTask", out var type))
                this.Identifier = new ApiObjectIdentifier(type, this.WrapperUserTask.ObjectId);
        }

        /// <inheritdoc />

        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask WrapperUserTask { get; }

        /// <inheritdoc />
        public IModelCollection<IBusinessProcessDisplayItemStored> BusinessProcessDisplayStoredItems => this.Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored, IBusinessProcessDisplayItemStored>(ref this._businessProcessDisplayStoredItemsMember, this.WrapperUserTask.BusinessProcessDisplayStoredItems, this, nameof (BusinessProcessDisplayStoredItems)).Collection;
    }
}
