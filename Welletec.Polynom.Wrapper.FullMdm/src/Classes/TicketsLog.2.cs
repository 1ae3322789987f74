/*
 * Presents a tickets-extension log as a FullMdm API object. The constructor binds the wrapped log,
 * subscribes to it and derives the identifier, and every member then reads through to the wrapped
 * log. Owner is rebuilt through the registry factory on each read. The completed-records
 * collection is built once and cached.
 */
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Common.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Common.Providers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Notifications;
using ICollection = System.Collections.ICollection;
using ITicketsLog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketsLog;
using ITicketsLogRecord = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketsLogRecord;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes 
{
  [GenerationOptions( GenerationOptions.ShouldBeGenerated )]
  internal class TicketsLog : ApiObject, ITicketsLog 
  {private ICollectionWrappingMember<ITicketsLogRecord> _completedTicketRecordsMember;public TicketsLog( Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog wrapperTicketsLog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
          : base( subscriptionsManager, objectIdMapper, registry)
      {
        WrapperTicketsLog = wrapperTicketsLog;
        // This must follow the assignment above, because it subscribes to the stored wrapped log,
        // with highest priority and default mode.
        MainPropertySubscriber.SubscribeTo( WrapperTicketsLog, new SubscriptionInfo( SubscriptionPriority.Highest ), SubscriptionMode.Default );
        ObjectType type;
        // Identifier is assigned only when the name parses as an ObjectType member; otherwise it
        // keeps whatever the base class gave it.
        if ( Enum.TryParse( "TicketsLog", out type ) )
          Identifier = new ApiObjectIdentifier( type, WrapperTicketsLog.ObjectId );
      }public override bool WrapperWriteAccess
      {
        get
        {
          return WrapperTicketsLog.WriteAccess;
        }
      }[MetaMemberType(MemberTypes.Role)] public IApiObject Owner
      {
        get
        {
          // Each read makes a new factory call, and the as-cast yields null when the created
          // object is not an IApiObject.
          return Registry.Factory.Create(WrapperTicketsLog.Owner) as IApiObject;
        }
      }
  public IModelCollection<ITicketsLogRecord> CompletedTicketRecords
  {
    get
    {
      // The ?? assignment creates the collection member on the first read and stores it in the
      // field, so later reads return the same member's collection.
      return (_completedTicketRecordsMember = _completedTicketRecordsMember ?? Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketsLogRecord>(WrapperTicketsLog.CompletedTicketRecords, this, nameof(CompletedTicketRecords))).Collection;
    }
  }public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog WrapperTicketsLog { get; }}
}
