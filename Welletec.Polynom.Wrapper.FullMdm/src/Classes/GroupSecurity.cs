/*
 * Wraps a group security object from the properties model as a FullMdm API object. It exposes the
 * wrapped Rights as a collection of FullMdm group rights, built on first read and then reused. It
 * also listens to the data of the secured structure item. When a RightChangedEvent arrives there,
 * it raises a property change for CurrentUserCanCreateAndDeleteChildItems. The constructor stores
 * the wrapped object before it reads the structure item through WrapperStructureSecurity, because
 * that property returns the stored object.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет собой объект типа GroupSecurity.
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class GroupSecurity: StructureSecurity, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupSecurity, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject
	{
		#region variables

		/// <summary>
		/// Created once in the constructor and published to only by the structure item's Data.
		/// Events reach its handler only if they pass ChildElementsMemberSubscriberCondition.
		/// </summary>
		private readonly MemberEventHandler _childElementsMemberSubscriber;

		#endregion

		#region members

		/// <summary>
		/// Stays null until Rights is first read; after that the same member, and so the same
		/// collection, is returned each time.
		/// </summary>
		private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupRight> _rightsMember;

		#endregion

		#region properties

		#region new

		/// <summary>
		/// Меняется при добавлении/удалении предоставленных явно прав в рамках данного элемента, когда элемент является предком эквивалентной группы, или в подчиненных папках в рамках данного элемента.
		/// Также срабатывает при расчете прав по создержимому данного элемента и его подчиненных
		/// </summary>
		public IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupRight> Rights
		{
			get
			{
				// The ?? assignment builds the member only once. The factory maps items of the
				// wrapped IGroupRight collection to FullMdm IGroupRight objects, with this object
				// as owner and "Rights" as the member name.
				return (_rightsMember ?? (_rightsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupRight>(WrapperGroupSecurity.Rights, this, "Rights"))).Collection;
			}
		}

		#endregion

		#endregion

		#region WrapperApiObject



		/// <summary>
		/// Конструктор для GroupSecurity.
		/// </summary>
		public GroupSecurity(
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity wrapperGroupSecurity,  
			IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager,
			IObjectIdMapper objectIdMapper)
			: base(wrapperGroupSecurity, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperGroupSecurity = wrapperGroupSecurity;
			SubscriberExtensions.SubscribeTo(MainPropertySubscriber, WrapperGroupSecurity, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Strict);
			if (Enum.TryParse(nameof(GroupSecurity), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperGroupSecurity.ObjectId);
			}
			// WrapperStructureSecurity returns WrapperGroupSecurity, so this line reads the
			// structure item of the wrapped object. Run before the assignment above, it would
			// dereference null.
			var structureItem = WrapperStructureSecurity.StructureItem;
			// The condition is set in the initializer, so it is in place before SetPublishers
			// connects any publisher.
			_childElementsMemberSubscriber = new MemberEventHandler(
				SubscriptionsManager,
				new SubscriptionInfo(SubscriptionPriority.Normal),
				ChildElementsMemberSubscriberEventHandler)
			{
				EventCondition = ChildElementsMemberSubscriberCondition
			};

			// Only the structure item's Data is a publisher here, so rights events from other
			// items do not reach this handler.
			_childElementsMemberSubscriber.SetPublishers(new [] { structureItem.Data }, SubscriptionMode.Strict);
		}



		/// <summary>
		/// Свойство, обозначающее есть ли разрешение на изменение объекта (экземпляр WrapperApiObject).
		/// </summary>
		public override bool WrapperWriteAccess
		{
			get => WrapperGroupSecurity.WriteAccess;
		}

		#endregion

		#region WrapperGroupSecurity

		/// <summary>
		/// Получить WrapperGroupSecurity
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity WrapperGroupSecurity { get; }

		#endregion

		#region WrapperStructureSecurity

		/// <summary>
		/// Получить WrapperStructureSecurity
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity WrapperStructureSecurity => WrapperGroupSecurity;

		#endregion


		#region ChildElementsMemberSubscriberEventHandler

		private static bool ChildElementsMemberSubscriberCondition(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event e)
		{
			// This filter keeps only RightChangedEvent; every other event type is dropped before
			// the handler runs.
			return e is Welletec.Polynom.Engine.Core.Entity.Subscriptions.RightChangedEvent;
		}

		private void ChildElementsMemberSubscriberEventHandler(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event e)
		{
			// The event's contents are ignored. Any rights change on the item raises a change
			// notification, so listeners re-read the inherited property.
			OnPropertyChanged(nameof(CurrentUserCanCreateAndDeleteChildItems));
		}

		#endregion
	}
}
