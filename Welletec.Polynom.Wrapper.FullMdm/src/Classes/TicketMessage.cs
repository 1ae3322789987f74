/*
 * Adapts an engine-side ticket message to the FullMdm API. The constructor stores the wrapped
 * message, subscribes the main property subscriber to it, and takes the identifier from its object
 * id. Plain values are read and written straight through. Object-valued members go through
 * Registry.Factory.Create and an as-cast, so a factory result of another type comes back as null.
 * Messages is cached as a collection member in a soft reference. Liveness, deletion and
 * derived-signing are all delegated to the wrapped message.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using System;
using Storable = Welletec.Polynom.Wrapper.Common.Extensions.Model.IStoreable;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.FullMdm.Classes;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)] 
internal class TicketMessage : ApiObject, ITicketMessage
{
	public TicketMessage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage wrapperTicketMessage, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperTicketMessage = wrapperTicketMessage;
		// Subscribing at EverythingElse priority lets property changes on the wrapped message
		// reach this object's subscribers.
		MainPropertySubscriber.SubscribeTo(WrapperTicketMessage, new SubscriptionInfo(SubscriptionPriority.EverythingElse));
		// Identifier is assigned only when ObjectType has a member with exactly this name;
		// otherwise this constructor leaves it as it is.
		if (Enum.TryParse("TicketMessage", out ObjectType ticketMessage))
		{
			Identifier = new ApiObjectIdentifier(ticketMessage, WrapperTicketMessage.ObjectId);
		}
	}

	#region InitExtFields

	#endregion // InitExtFields

	/// <summary>
	/// The engine's storage type is mapped onto the wrapper's enum on every read.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperTicketMessage.StorageType.ToObjectStorageType();
	public override bool WrapperWriteAccess => WrapperTicketMessage.WriteAccess;

    #region EventLogRecords
    #endregion

    #region Implementation
    #endregion

    #region ImplMembers

    public bool CanEdit => WrapperTicketMessage.CanEdit;

    /// <summary>
    /// The null-forgiving operator suppresses the nullable warning on the wrapped owner; if the
    /// created object does not implement ITicketMessagesOwner, the as-cast yields null.
    /// </summary>
    public ITicketMessagesOwner Owner => Registry.Factory.Create(WrapperTicketMessage.Owner!) as ITicketMessagesOwner;
    public string Header => WrapperTicketMessage.Header;
    public string HeaderStored => WrapperTicketMessage.HeaderStored;

	/// <summary>
	/// Marked as RTF; the getter and setter pass the text through unchanged, so no formatting is
	/// added or removed here.
	/// </summary>
	[GenerationOptions(GenerationOptions.IsRtf)]
	public string Body 
	{
		get
		{
		#region BodyGetLogic

			return WrapperTicketMessage.Body;
		#endregion // BodyGetLogic
		}
		set
		{
		#region BodySetLogic
			
			WrapperTicketMessage.Body = value;
		#endregion // BodySetLogic
		}
	}

    public bool IsEdited => WrapperTicketMessage.IsEdited;
    public DateTime DateOfCreation => WrapperTicketMessage.DateOfCreation;
    /// <summary>
    /// Author is nullable here, and the as-cast gives null when the factory object is not an IUser.
    /// </summary>
    public IUser? Author => Registry.Factory.Create(WrapperTicketMessage.Author!) as IUser;
    public bool CanComment => WrapperTicketMessage.CanComment;
    /// <summary>
    /// Converted from the engine's message type on each read.
    /// </summary>
    public TicketMessageType MessageType => WrapperTicketMessage.MessageType.ToTicketMessageType();

	private SoftReference<ICollectionWrappingMember<ITicketMessage>> _messagesMember;
	/// <summary>
	/// The first read builds the wrapping member over the wrapped message's Messages and caches it;
	/// later reads reuse it while the soft reference still holds it.
	/// </summary>
	public IModelCollection<ITicketMessage> Messages => Registry.Factory.EnsureCollectionMember(ref _messagesMember, WrapperTicketMessage.Messages, this, nameof(Messages)).Collection!;

    // Extension for:
    #region Extension For Interface ITicketMessage

	public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage WrapperTicketMessage { get; }

    #endregion Extension For Interface ITicketMessage
    // Extension for:
    #region Extension For Interface ITicketMessagesOwner

	public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessagesOwner WrapperTicketMessagesOwner => WrapperTicketMessage;

    #endregion Extension For Interface ITicketMessagesOwner
    // Extension for:
    #region Extension For Interface IDeleteableApiObject

	public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperTicketMessage;

    #endregion Extension For Interface IDeleteableApiObject



	/// <summary>
	/// The comment is created on the engine side first, and only then wrapped for the API; if the
	/// factory returns something that is not an ITicketMessage, the caller gets null.
	/// </summary>
	public ITicketMessage CreateComment(string body)
	{
		var actualResult = WrapperTicketMessage.CreateComment(body);
		return Registry.Factory.Create(actualResult) as ITicketMessage;
	}

	#endregion // ImplMembers

    #region InitImplMembers

	/// <summary>
	/// Tagged as a role member for the metadata layer.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public ITicket? OwnerTicket => Registry.Factory.Create(WrapperTicketMessage.OwnerTicket!) as ITicket;

	public void Delete()
	{
		WrapperTicketMessage.Delete();
	}

	#endregion // InitImplMembers

	public override bool WrapperIsAlive()
	{
		// A missing wrapped message counts as not alive rather than throwing.
		return WrapperTicketMessage?.IsAlive ?? false;
	}

	public override void WrapperSignAllDerived()
	{
		// The base class signs its own derived state before the wrapped message is asked to do the
		// same.
		base.WrapperSignAllDerived();
		WrapperTicketMessage?.SignAllDerived();
	}
}
