/*
 * Wraps the security settings of a data source: its rights collection, its owning data source and
 * a derived flag telling whether the current user may edit the reference structure. The
 * constructor stores the wrapped security, subscribes to it, sets the identifier and builds a
 * second handler that listens to the owning reference's Data publisher. Events that pass that
 * handler's condition raise PropertyChanged for the derived flag, so listeners re-read it from the
 * wrapped object. Adding and removing rights go through operation objects made by the registry
 * rather than through the Rights collection.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
using Interfaces = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Безопасность источника данных.
/// </summary>
/// <remarks>
/// Множество требований безопасности, актуальное для данного источника данных: их
/// активизация, права доступа на редактирование, доступ к собственности, доступ к объекту, подтверждение
/// объектов, доступ к информационным записям.
/// </remarks>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class ReferenceSecurity : ApiObject, IReferenceSecurity
{
	/// <summary>
	/// Обработчик событий, влияющих на признак редактирования структуры.
	/// </summary>
	private readonly MemberEventHandler _catalogsMemberSubscriber;

	/// <inheritdoc />
	public ReferenceSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity wrapperReferenceSecurity,
					IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
					IObjectIdMapper objectIdMapper)
	: base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperReferenceSecurity = wrapperReferenceSecurity;
		MainPropertySubscriber.SubscribeTo(WrapperReferenceSecurity, subscriptionInfo: new SubscriptionInfo(SubscriptionPriority.Normal), mode: SubscriptionMode.NotUnique);
		// If ObjectType has no member named ReferenceSecurity, TryParse returns false and
		// Identifier is left unset without an exception.
		if (Enum.TryParse<ObjectType>("ReferenceSecurity", out var type))
		{
			Identifier = new ApiObjectIdentifier(type, WrapperReferenceSecurity.ObjectId);
		}
		// EventCondition is set to a method that itself reads _catalogsMemberSubscriber, so the
		// field must be assigned here before any publisher is attached.
		_catalogsMemberSubscriber = new MemberEventHandler(SubscriptionsManager,
														new SubscriptionInfo(SubscriptionPriority.Normal),
														CatalogsMemberSubscriberEventHandler)
		{ EventCondition = CatalogsMemberSubscriberEventHandlerCondition };
		// The single publisher is the Data of the owning reference, so
		// WrapperReferenceSecurity.Reference must already be non-null when this wrapper is
		// constructed.
		_catalogsMemberSubscriber.SetPublishers(new List<IPublisher>(1) { WrapperReferenceSecurity.Reference.Data }, SubscriptionMode.NotUnique);
	}

	/// <summary>
	/// Способ хранения объекта.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperReferenceSecurity.StorageType.ToObjectStorageType();

	/// <summary>
	/// Признак доступа на запись.
	/// </summary>
	public override bool WrapperWriteAccess => WrapperReferenceSecurity.WriteAccess;

	#region Right members
	/// <inheritdoc />
	public IAsyncOperation<IReferenceRight> AddRightAsync(ISecurityAccessSubject subject)
	{
		// The caller receives an operation object from the registry, built from this security and
		// the subject, and obtains the new IReferenceRight through it.
		return Registry.AsyncOperationRegistry.CreateAddReferenceRightAsyncOperation(this, subject);
	}

	/// <inheritdoc />
	public IAsyncOperation RemoveRightAsync(ISecurityAccessSubject subject)
	{
		// Removal is likewise handed to an operation object created by the registry for this
		// security and the subject.
		return Registry.AsyncOperationRegistry.RemoveAddReferenceRightAsyncOperation(this, subject);
	}
	#endregion

	/// <summary>
	/// Реализация CollectionMember для Rights.
	/// </summary>
	private SoftReference<ICollectionWrappingMember<IReferenceRight>>? _rightsMember;

	/// <summary>
	/// Множество прав доступа к объекту.
	/// </summary>
	public IModelCollection<IReferenceRight> Rights
	{
		get
		{
			// The field is passed by ref so the factory can fill or reuse the collection member
			// held in the soft reference.
			var member = Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight, IReferenceRight>(ref _rightsMember, WrapperReferenceSecurity.Rights, this);
			return member.Collection;
		}
	}

	/// <summary>
	/// Источник данных, который имеет данную безопасность.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	public IReference Reference
	{
		// The as cast yields null if the factory's object is not an IReference.
		get => Registry.Factory.Create(WrapperReferenceSecurity.Reference) as IReference;
	}

	/// <summary>
	/// Признак наличия прав на редактирование структуры ссылочного справочника.
	/// </summary>
	[MetaMemberType(MemberTypes.DerivedAttribute)]
	public bool CurrentUserCanEditReferenceStructure
	{
		get
		{
			{
				// Read from the wrapped object on every call and never cached here; the change
				// notice raised by the handler below is what prompts listeners to read it again.
				return WrapperReferenceSecurity.CurrentUserCanEditReferenceStructure;
			}
		}
	}

	/// <summary>
	/// Обертываемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity WrapperReferenceSecurity { get; }
	private bool CatalogsMemberSubscriberEventHandlerCondition(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Welletec.Polynom.Common.Subscriptions.Event anEvent)
	{
		// A RightChangedEvent passes at once through short-circuiting; any other event is left to
		// the member handler's own condition.
		return anEvent is Welletec.Polynom.Engine.Core.Entity.Subscriptions.RightChangedEvent || _catalogsMemberSubscriber.MemberEventCondition(publisher, subscriber, info, anEvent);
	}

	private void CatalogsMemberSubscriberEventHandler(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Welletec.Polynom.Common.Subscriptions.Event @event)
	{
		// The event's arguments are ignored; whatever passed the condition only signals that the
		// derived flag may have changed.
		OnPropertyChanged(nameof(CurrentUserCanEditReferenceStructure));
	}

	/// <inheritdoc />
	public override bool WrapperIsAlive() => WrapperReferenceSecurity?.IsAlive ?? false;

	/// <inheritdoc />
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		// Runs after the base work; a null wrapped security skips this call.
		WrapperReferenceSecurity?.SignAllDerived();
	}
}
}
