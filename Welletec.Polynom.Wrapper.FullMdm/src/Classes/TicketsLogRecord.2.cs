/*
 * Exposes a tickets-extension log record as a FullMdm API object. The constructor binds the
 * wrapped record, subscribes to it and sets the identifier. The attribute properties return the
 * wrapped values unchanged, and the role properties pass the wrapped ticket or log through the
 * registry factory. EnumConverter translates the storage type, and liveness and derived-signing
 * are delegated to the wrapped record.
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
  internal class TicketsLogRecord : ApiObject, ITicketsLogRecord 
  {public TicketsLogRecord( Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord wrapperTicketsLogRecord, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
          : base( subscriptionsManager, objectIdMapper, registry)
      {
        WrapperTicketsLogRecord = wrapperTicketsLogRecord;
        // This must come after the assignment above, because it subscribes to the stored wrapped
        // record, with highest priority and default mode.
        MainPropertySubscriber.SubscribeTo( WrapperTicketsLogRecord, new SubscriptionInfo( SubscriptionPriority.Highest ), SubscriptionMode.Default );
        ObjectType type;
        // If the name is not an ObjectType member, Identifier is not assigned here.
        if ( Enum.TryParse( "TicketsLogRecord", out type ) )
          Identifier = new ApiObjectIdentifier( type, WrapperTicketsLogRecord.ObjectId );
      }public override ObjectStorageType WrapperStorageType
      {
        get
        {
          return EnumConverter.ToObjectStorageType(WrapperTicketsLogRecord.StorageType);
        }
      }public override bool WrapperWriteAccess
      {
        get
        {
          return WrapperTicketsLogRecord.WriteAccess;
        }
      }[MetaMemberType(MemberTypes.Role)] public ITicket Ticket
      {
        get
        {
          // Each read makes a factory call, and the as-cast gives null when the result is not an
          // ITicket.
          return Registry.Factory.Create(WrapperTicketsLogRecord.Ticket) as ITicket;
        }
      }[MetaMemberType(MemberTypes.Role)] public ITicketsLog Log
      {
        get
        {
          // Log takes the same factory path, but it is cast to the FullMdm ITicketsLog alias
          // rather than to the extension interface.
          return Registry.Factory.Create(WrapperTicketsLogRecord.Log) as ITicketsLog;
        }
      }[MetaMemberType(MemberTypes.Attribute)] public string TicketName
      {
        get
        {
          return WrapperTicketsLogRecord.TicketName;
        }
      }[MetaMemberType(MemberTypes.Attribute)] public string TicketNumber
      {
        get
        {
          return WrapperTicketsLogRecord.TicketNumber;
        }
      }[MetaMemberType(MemberTypes.Attribute)] public DateTime TicketDateOfCompletion
      {
        get
        {
          return WrapperTicketsLogRecord.TicketDateOfCompletion;
        }
      }
  public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord WrapperTicketsLogRecord { get; }
   /// <summary>
   /// A null wrapped record counts as not alive instead of throwing.
   /// </summary>
   public override bool WrapperIsAlive()
    {return WrapperTicketsLogRecord?.IsAlive ?? false;}
    public override void WrapperSignAllDerived()
    {
    // Base signing runs first and then the wrapped record's signing; with no wrapped record, only
    // the base step happens.
    base.WrapperSignAllDerived();
    WrapperTicketsLogRecord?.SignAllDerived();
  }
  }
}
