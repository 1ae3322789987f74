/*
 * Adapts a wrapped business process to IBusinessProcess, turning the wrapper's related objects
 * into model objects through Registry.Factory. Context, StartEvent, FinishEvent and CurrentNode
 * call the factory on the wrapper's matching members each time they are read, with Context and
 * CurrentNode converted by as. Setting CurrentNode first calls Registry.CheckAdminAndImportAllowed
 * and then stores the new item's wrapper. Lanes is backed by a collection member created on first
 * read and then reused.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IBusinessProcess"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class BusinessProcess : ApiObject,
        IBusinessProcess
    {
        /// <summary>
        /// Создает экземпляр класса <see cref="BusinessProcess"/>. 
        /// </summary>
        /// <param name="wrapperBusinessProcess">Обертка над <see cref="Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess"/>.</param>
        /// <param name="registry"><see cref="IFullMdmRegistry"/>.</param>
        /// <param name="subscriptionsManager"><see cref="ISubscriptionsManager"/>.</param>
        /// <param name="objectIdMapper"><see cref="IObjectIdMapper"/>.</param>
        public BusinessProcess(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess wrapperBusinessProcess, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Stored first since the subscription and identifier steps read it.
            WrapperBusinessProcess = wrapperBusinessProcess;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcess, new(SubscriptionPriority.Normal), SubscriptionMode.Direct);
            // Maps back to ObjectType.BusinessProcess through the member's own name, giving an
            // identifier keyed by the wrapper's ObjectId.
            if (Enum.TryParse(nameof(ObjectType.BusinessProcess), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcess.ObjectId);
        }

        /// <summary>
        /// Обертка над <see cref="Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess"/>.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess WrapperBusinessProcess { get; }
        /// <inheritdoc/>
        public IBusinessProcessContext Context => Registry.Factory.Create(WrapperBusinessProcess.Context) as IBusinessProcessContext;
        /// <inheritdoc/>
        public IStartEvent StartEvent => Registry.Factory.CreateStartEvent(WrapperBusinessProcess.StartEvent);
        /// <inheritdoc/>
        public IFinishEvent FinishEvent => Registry.Factory.CreateFinishEvent(WrapperBusinessProcess.FinishEvent);
        /// <inheritdoc/>
        public IBusinessProcessItem CurrentNode
        {
            get
            {
                // as gives null rather than an exception when the factory's result is not an
                // IBusinessProcessItem.
                return Registry.Factory.Create(WrapperBusinessProcess.CurrentNode) as IBusinessProcessItem;
            }
            set
            {
                // Runs before the assignment, so whatever this check enforces is applied before
                // the wrapper's current node changes.
                Registry.CheckAdminAndImportAllowed();
                // Only the model item's wrapper is passed down; a null value throws
                // NullReferenceException here, so this setter cannot clear the node.
                WrapperBusinessProcess.CurrentNode = value.WrapperBusinessProcessItem;
            }
        }
        /// <summary>
        /// Filled on the first read of Lanes by ??= and reused afterwards, so later reads return
        /// the Collection of the same member; nameof passes "Lanes" as the member name.
        /// </summary>
        private ICollectionWrappingMember<ILane> _lanesMember;
        /// <inheritdoc/>
        public IModelCollection<ILane> Lanes =>
            (this._lanesMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane, ILane>(
                WrapperBusinessProcess.Lanes, this, nameof(BusinessProcess.Lanes))).Collection;
    }

}
