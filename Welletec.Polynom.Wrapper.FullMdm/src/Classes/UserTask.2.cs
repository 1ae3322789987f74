/*
 * Wraps a business-process user task on top of BusinessProcessItem, which receives the same
 * wrapped task. It adds a collection of stored display items that is built lazily and then cached.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserTask : BusinessProcessItem, IUserTask
    {
        private ICollectionWrappingMember<IBusinessProcessDisplayItemStored> _businessProcessDisplayStoredItemsMember;

        public UserTask(Tickets.Extensions.Model.BusinessProcesses.IUserTask wrapperUserTask, Registries.IFullMdmRegistry registry, Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            : base(wrapperUserTask, registry, subscriptionsManager, objectIdMapper)
        {
            // Stored before subscribing and reading ObjectId, since both go through this property.
            WrapperUserTask = wrapperUserTask;
            MainPropertySubscriber.SubscribeTo(WrapperUserTask);

            // Identifier is set only if "UserTask" parses as an Enums.ObjectType member.
            if (Enum.TryParse("UserTask", out Enums.ObjectType objectTypeObject))
            {
                Identifier = new ApiObjectIdentifier(objectTypeObject, WrapperUserTask.ObjectId);
            }
        }

        public Tickets.Extensions.Model.BusinessProcesses.IUserTask WrapperUserTask { get; }

        /// <summary>
        /// The first read creates the collection member over the wrapped items, with this task as
        /// owner, and caches it; later reads reuse the cached member.
        /// </summary>
        public IModelCollection<IBusinessProcessDisplayItemStored> BusinessProcessDisplayStoredItems => _businessProcessDisplayStoredItemsMember?.Collection ??
                (_businessProcessDisplayStoredItemsMember = Registry.Factory.CreateCollectionMember(WrapperUserTask.BusinessProcessDisplayStoredItems, this)).Collection;
    }
}
