/*
 * Wraps an engine ticket category for the FullMdm API. It exposes the category's tickets and
 * unread tickets as cached collection members, each held in a soft reference and built on first
 * read. It can also start an asynchronous table build over the category's tickets through the
 * registry's async operation registry. The constructor subscribes to the wrapped category and sets
 * the identifier from its object id when the ObjectType name parses.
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
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Common.ManagedRef;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)] 
internal class TicketsCategory : ApiObject, ITicketsCategory
{
	private readonly ITicketsManager _ticketsManager;
	/// <summary>
	/// These two soft references are filled lazily by EnsureCollectionMember, one per collection
	/// property.
	/// </summary>
	private SoftReference<ICollectionWrappingMember<ITicket>> _ticketsMember;
	private SoftReference<ICollectionWrappingMember<ITicket>> _unreadTicketsMember;

	public TicketsCategory(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories.ITicketsCategory wrapperTicketsCategory, ITicketsManager ticketsManager, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperTicketsCategory = wrapperTicketsCategory;
		_ticketsManager = ticketsManager;
		// The parameter and WrapperTicketsCategory are the same object, so the subscription tracks
		// the wrapped category.
		MainPropertySubscriber.SubscribeTo(wrapperTicketsCategory, new SubscriptionInfo(SubscriptionPriority.EverythingElse));
		if (Enum.TryParse("TicketsCategory", out ObjectType ticketsCategory))
		{
			Identifier = new ApiObjectIdentifier(ticketsCategory, WrapperTicketsCategory.ObjectId);
		}
	}

    #region EventLogRecords
    #endregion

    #region Implementation
    #endregion

    #region ImplMembers

    public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories.ITicketsCategory WrapperTicketsCategory { get; }

	/// <summary>
	/// Each property wraps its own engine collection, so Tickets and UnreadTickets are cached and
	/// updated separately.
	/// </summary>
	public IModelCollection<ITicket> Tickets => Registry.Factory.EnsureCollectionMember(ref _ticketsMember, WrapperTicketsCategory.Tickets, this, nameof(Tickets)).Collection!;

	public IModelCollection<ITicket> UnreadTickets => Registry.Factory.EnsureCollectionMember(ref _unreadTicketsMember, WrapperTicketsCategory.UnreadTickets, this, nameof(UnreadTickets)).Collection!;

	public IAsyncOperation<ITable> CreateTableAsync()
	{
		// The table is set up around the ticket concept alone. The lambda defers reading the
		// category's Tickets until the operation calls it, so the rows come from the category
		// contents at that time rather than from this call.
		return Registry.AsyncOperationRegistry.CreateTableAsyncOperation([Registry.TicketsModelRegistry.TicketConcept], () => WrapperTicketsCategory.Tickets);
	}

	#endregion // ImplMembers

    #region InitImplMembers

	#endregion // InitImplMembers
}
