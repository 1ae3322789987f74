/*
 * Adapts a ticket's structure-item context from the wrapped ticket model to the FullMdm API by
 * keeping the wrapped context and forwarding reads and writes to it. The constructor passes
 * everything to the base context, subscribes to property changes and sets the API identifier.
 * Getters turn wrapped objects into API objects through the registry factory, and SetStructureItem
 * unwraps its argument before delegating.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using ITicketStructureItemContext = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
   [GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
   internal class TicketStructureItemContext : BusinessProcessContext, Interfaces.ITicketStructureItemContext
   {
      public TicketStructureItemContext(ITicketStructureItemContext wrapperTicketStructureItemContext, Registries.IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
         : base(wrapperTicketStructureItemContext, registry, subscriptionsManager, objectIdMapper)
      {
         WrapperTicketStructureItemContext = wrapperTicketStructureItemContext;
         MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessContext);
         // If the ObjectType enum has no member with this name, Identifier is left unset rather
         // than throwing.
         if (Enum.TryParse<ObjectType>("TicketStructureItemContext", out ObjectType objType))
         {
            Identifier = new ApiObjectIdentifier(objType, WrapperTicketStructureItemContext.ObjectId);
         }
      }

      /// <summary>
      /// The as cast yields null when the factory returns an object that is not an IStructureItem.
      /// </summary>
      public IStructureItem StructureItem => Registry.Factory.Create(WrapperTicketStructureItemContext.StructureItem) as IStructureItem;

      public IBusinessProcess BusinessProcess => Registry.Factory.CreateBusinessProcess(WrapperTicketStructureItemContext.BusinessProcess);

      public void SetStructureItem(IStructureItem value, bool rebuildExecution, bool rebuildApproving)
      {
         // Unlike null-tolerant lookups elsewhere, value is dereferenced here, so a null structure
         // item throws before the wrapped context is reached.
         WrapperTicketStructureItemContext.SetStructureItem(value.WrapperStructureItem, rebuildExecution, rebuildApproving);
      }

      public ITicketStructureItemContext WrapperTicketStructureItemContext { get; }
   }
}
