/*
 * Exposes the wrapped tickets manager through the FullMdm API by translating every call in both
 * directions. Wrapped results such as tickets, categories, logs, messages and numerators are
 * turned into API objects by the registry factory, and API arguments are unwrapped before being
 * passed down. Ticket lists are offered in two forms over the same wrapped collections: cached
 * collection members and asynchronous tables of the ticket concept. The constructor stores the
 * wrapped manager, subscribes to its property changes and sets the identifier, which the other
 * members rely on.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using System.Collections.Generic;
using WrapperComponentType = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
   [GenerationOptionsAttribute(Attributes.GenerationOptions.ShouldBeGenerated)]
   internal class TicketsManager : ApiObject, ITicketsManager
   {
      /// <summary>
      /// Each list keeps its wrapping member behind a SoftReference that is passed by ref to
      /// EnsureCollectionMember, so the factory can store the member it builds and return it on
      /// later reads.
      /// </summary>
      private SoftReference<ICollectionWrappingMember<ITicket>> _allTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myFinishedTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myInactiveTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myIncomingTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myOutgoingTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myProcessedTicketsMember;
      private SoftReference<ICollectionWrappingMember<ITicket>> _myRelatedTicketsMember;
      /// <summary>
      /// Filled lazily by TicketMigrationManager and kept for the object's lifetime once non-null.
      /// </summary>
      private ITicketMigrationManager _ticketMigrationManager;
      private IObjectIdMapper _objectIdMapper;

      public TicketsManager(WrapperComponentType wrapperTicketsManager, Registries.IFullMdmRegistry registry,
         ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
         : base(subscriptionsManager, objectIdMapper, registry)
      {
         WrapperTicketsManager = wrapperTicketsManager;
         _objectIdMapper = objectIdMapper;
         // Subscribing here lets property changes on the wrapped manager reach this API object
         // from construction on.
         MainPropertySubscriber.SubscribeTo(WrapperTicketsManager);
         // If the enum has no TicketsManager member, Identifier stays unset and nothing throws.
         if (Enum.TryParse<ObjectType>("TicketsManager", out ObjectType objType))
         {
            Identifier = new ApiObjectIdentifier(objType, WrapperTicketsManager.ObjectId);
         }
      }

      /// <summary>
      /// The wrapped storage type is mapped to the API enum on every read, not cached.
      /// </summary>
      public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTicketsManager.StorageType);

      public override bool WrapperWriteAccess => WrapperTicketsManager.WriteAccess;

      /// <summary>
      /// Each collection property reads the wrapped list only through EnsureCollectionMember, with
      /// this manager as the owner.
      /// </summary>
      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> AllTickets => Registry.Factory.EnsureCollectionMember(ref _allTicketsMember, WrapperTicketsManager.AllTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyRelatedTickets => Registry.Factory.EnsureCollectionMember(ref _myRelatedTicketsMember, WrapperTicketsManager.MyRelatedTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyInactiveTickets => Registry.Factory.EnsureCollectionMember(ref _myInactiveTicketsMember, WrapperTicketsManager.MyInactiveTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyOutgoingTickets => Registry.Factory.EnsureCollectionMember(ref _myOutgoingTicketsMember, WrapperTicketsManager.MyOutgoingTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyFinishedTickets => Registry.Factory.EnsureCollectionMember(ref _myFinishedTicketsMember, WrapperTicketsManager.MyFinishedTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyIncomingTickets => Registry.Factory.EnsureCollectionMember(ref _myIncomingTicketsMember, WrapperTicketsManager.MyIncomingTickets, this).Collection;

      [MetaMemberType(MemberTypes.DerivedAttribute)]
      public Common.Extensions.Model.IModelCollection<ITicket> MyProcessedTickets => Registry.Factory.EnsureCollectionMember(ref _myProcessedTicketsMember, WrapperTicketsManager.MyProcessedTickets, this).Collection;

      [Obsolete("Became obsolete in version 24")]
      [MetaMemberType(MemberTypes.Role)]
      public ITicketConceptAppointer ConceptAppointer => Registry.Factory.CreateTicketConceptAppointer();


      /// <summary>
      /// The as cast yields null when the factory object is not an INumerator.
      /// </summary>
      [MetaMemberType(MemberTypes.Role)]
      public INumerator Numerator => Registry.Factory.Create(WrapperTicketsManager.Numerator) as INumerator;

      public WrapperComponentType WrapperTicketsManager { get; }

      /// <summary>
      /// Null when the wrapped manager does not implement INumeratorOwner.
      /// </summary>
      public Common.Extensions.Model.Numerators.INumeratorOwner WrapperNumeratorOwner => WrapperTicketsManager as Common.Extensions.Model.Numerators.INumeratorOwner;

      public ITicketStructureItemContextStorage GetAccountableUsersSettingsFor(IStructureItem structureItem)
      {
         // A null structureItem is passed on as null to the wrapped manager instead of throwing
         // here.
         var result = WrapperTicketsManager.GetAccountableUsersSettingsFor(structureItem?.WrapperStructureItem);
         return Registry.Factory.Create(result) as ITicketStructureItemContextStorage;
      }

      [MetaOperationOptions(OperationOptions.Unsafe)]
      public ITicket CreateTicket(string structureItemLocation)
      {
         // The location string goes through unchanged, and the result is null if the factory
         // object is not an ITicket.
         var ticket = WrapperTicketsManager.CreateTicket(structureItemLocation);
         return Registry.Factory.Create(ticket) as ITicket;
      }

      /// <summary>
      /// These table methods share CreateTableAsync and differ only in which wrapped collection the
      /// delegate returns; the collection is not read until the operation calls the delegate.
      /// </summary>
      public IAsyncOperation<ITable> CreateAllTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.AllTickets);

      public IAsyncOperation<ITable> CreateMyRelatedTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyRelatedTickets);

      public IAsyncOperation<ITable> CreateMyInactiveTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyInactiveTickets);

      public IAsyncOperation<ITable> CreateMyOutgoingTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyOutgoingTickets);

      public IAsyncOperation<ITable> CreateMyFinishedTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyFinishedTickets);

      public IAsyncOperation<ITable> CreateMyIncomingTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyIncomingTickets);

      public IAsyncOperation<ITable> CreateMyProcessedTicketsTableAsync() => CreateTableAsync(() => WrapperTicketsManager.MyProcessedTickets);

      public ITicketsLog GetTicketsLog(IApiObject sourceObject)
      {
         // The source is resolved through the registry by identifier; if it is not a
         // classification item the cast gives null and null reaches GetTicketsLog, while a null
         // sourceObject throws here.
         var modelObject = Registry.GetModelObject(sourceObject.Identifier) as Properties.Extensions.Model.Catalogization.IClassificationItem;
         var modelResult = WrapperTicketsManager.GetTicketsLog(modelObject);
         return Registry.Factory.CreateTicketsLog(modelResult);
      }

      /// <summary>
      /// ??= creates the wrapper on first access; if the factory returns null, the next access
      /// tries again.
      /// </summary>
      public ITicketMigrationManager TicketMigrationManager => _ticketMigrationManager ??= Registry.Factory.CreateTicketMigrationManager(WrapperTicketsManager.TicketMigrationManager);
      public ITicketMessage CreateTicketMessage(ITicketMessagesOwner ticketMessagesOwner, TicketMessageType messageType, string body, string headerStored, DateTime dateOfCreation, bool isEdited,
         IUser author)
      {
         // Both ticketMessagesOwner and author are dereferenced to reach their wrapped objects, so
         // neither may be null, and the message type is converted to the wrapped enum.
         var ticketMessage = WrapperTicketsManager.CreateTicketMessage(ticketMessagesOwner.WrapperTicketMessagesOwner, EnumConverter.FromTicketMessageType(messageType), body, headerStored,
            dateOfCreation, isEdited, author.WrapperUser);

         return Registry.Factory.Create(ticketMessage) as ITicketMessage;
      }

      /// <summary>
      /// Each category access calls the factory again with this manager as owner; no category is
      /// cached here.
      /// </summary>
      public ITicketsCategory AllTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.AllTicketsCategory, this);

      public ITicketsCategory MyRelatedTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyRelatedTicketsCategory, this);

      public ITicketsCategory MyInactiveTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyInactiveTicketsCategory, this);

      public ITicketsCategory MyOutgoingTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyOutgoingTicketsCategory, this);

      public ITicketsCategory MyFinishedTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyFinishedTicketsCategory, this);

      public ITicketsCategory MyIncomingTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyIncomingTicketsCategory, this);

      public ITicketsCategory MyProcessedTicketsCategory => Registry.Factory.CreateTicketsCategory(WrapperTicketsManager.MyProcessedTicketsCategory, this);

      /// <summary>
      /// Reports not alive when there is no wrapped manager instead of throwing.
      /// </summary>
      public override bool WrapperIsAlive() => WrapperTicketsManager?.IsAlive ?? false;

      public override void WrapperSignAllDerived()
      {
         // The base class signs its own derived state before the wrapped manager, which is skipped
         // when null.
         base.WrapperSignAllDerived();
         WrapperTicketsManager?.SignAllDerived();
      }

      private IAsyncOperation<ITable> CreateTableAsync(Func<Common.Extensions.Model.IModelCollection<Common.Extensions.Model.IModelObject>> items)
      {
         // Every table built here is limited to the single ticket concept from the tickets model
         // registry.
         return Registry.AsyncOperationRegistry.CreateTableAsyncOperation(new List<Properties.Extensions.Model.Concepts.IConcept>()
         {Registry.TicketsModelRegistry.TicketConcept},
            items);
      }
   }
}
