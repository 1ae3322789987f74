/*
 * Adapts a ticket's structure-item context from the tickets wrapper model to the FullMdm API,
 * building on the business-process context adapter. The constructor stores the wrapped context and
 * subscribes the main property subscriber. It then sets Identifier from the ObjectType member
 * parsed from the class name and the wrapped object's ObjectId. Each read of StructureItem or
 * BusinessProcess builds its API object through the registry factory, and SetStructureItem writes
 * back through the wrapped context.
 */
using System;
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
    internal class TicketStructureItemContext : Welletec.Polynom.Wrapper.FullMdm.Classes.BusinessProcessContext, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketStructureItemContext
    {
        public TicketStructureItemContext(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext wrapperTicketStructureItemContext, Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : 
                base(wrapperTicketStructureItemContext, registry, subscriptionsManager, objectIdMapper)
        {
            // Must be assigned before the identifier block below, which casts this property to
            // IIdentificable to read its ObjectId.
            this.WrapperTicketStructureItemContext = wrapperTicketStructureItemContext;
            // Subscribes at High priority in Regular mode to the base's
            // WrapperBusinessProcessContext, not to the property assigned just above.
            MainPropertySubscriber.SubscribeTo(this.WrapperBusinessProcessContext,  new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.High),  Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Regular);
            {
                // When no ObjectType member is named exactly "TicketStructureItemContext",
                // TryParse returns false and this constructor does not assign Identifier.
                Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType _ObjectType;if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("TicketStructureItemContext", out _ObjectType))
                {
                    this.Identifier = new Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier(_ObjectType,  ((Welletec.Polynom.Engine.Common.Interfaces.IIdentificable)this.WrapperTicketStructureItemContext).ObjectId);
                }
            }
        }


        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem StructureItem
        {
            get
            {
                // Each read asks the factory again, and nothing is cached here. The as-cast yields
                // null when the created object is not an IStructureItem.
                return this.Registry.Factory.Create(this.WrapperTicketStructureItemContext.StructureItem) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem;
            }
        
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcess BusinessProcess
        {
            get
            {
                // Uses the factory's CreateBusinessProcess rather than the generic Create, and
                // also builds the result anew on every read.
                return this.Registry.Factory.CreateBusinessProcess(this.WrapperTicketStructureItemContext.BusinessProcess);
            }
        
        }
        
        
        
        

        public void SetStructureItem(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItem value, bool rebuildExecution, bool rebuildApproving)
        {
            // Unwraps the API item to its WrapperStructureItem and passes both rebuild flags
            // through unchanged. A null value throws NullReferenceException before the wrapped
            // context is reached.
            this.WrapperTicketStructureItemContext.SetStructureItem(value.WrapperStructureItem, rebuildExecution, rebuildApproving);
        }
        
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext WrapperTicketStructureItemContext { get; }
        
        
    }
}
