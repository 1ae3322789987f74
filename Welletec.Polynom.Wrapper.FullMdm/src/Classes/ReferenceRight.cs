/*
 * Wraps one access right of a data source's security for the API layer. The constructor stores the
 * wrapped right, subscribes the base class's main property subscriber to it and sets the
 * identifier. Storage type, write access and liveness are read straight from the wrapped right,
 * and Subject turns the wrapped subject into an API object through the registry factory.
 */
using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
using Interfaces = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Право доступа.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class ReferenceRight : ApiObject, IReferenceRight
{
	/// <inheritdoc />
	public ReferenceRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight wrapperReferenceRight,
					IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
					IObjectIdMapper objectIdMapper)
	: base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperReferenceRight = wrapperReferenceRight;
		// From here on, changes published by the wrapped right reach the base class's main
		// property subscriber.
		MainPropertySubscriber.SubscribeTo(WrapperReferenceRight, subscriptionInfo: new SubscriptionInfo(SubscriptionPriority.Normal), mode: SubscriptionMode.NotUnique);
		// The type is parsed from a fixed name; if ObjectType has no such member, Identifier stays
		// unset and nothing is thrown.
		if (Enum.TryParse<ObjectType>("ReferenceRight", out var type))
		{
			Identifier = new ApiObjectIdentifier(type, WrapperReferenceRight.ObjectId);
		}
	}

	/// <summary>
	/// Способ хранения объекта.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => WrapperReferenceRight.StorageType.ToObjectStorageType();

	/// <summary>
	/// Признак доступа на запись.
	/// </summary>
	public override bool WrapperWriteAccess => WrapperReferenceRight.WriteAccess;


	/// <inheritdoc />
	public ISecurityAccessSubject Subject
	{
		// Because of the as cast, a factory result that is not an ISecurityAccessSubject yields
		// null instead of an exception.
		get => Registry.Factory.Create(WrapperReferenceRight.Subject) as ISecurityAccessSubject;
	}

	/// <summary>
	/// Оборачиваемый объект.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight WrapperReferenceRight { get; }

	/// <inheritdoc />
	public override bool WrapperIsAlive() => WrapperReferenceRight?.IsAlive ?? false;

	/// <inheritdoc />
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		// Runs after the base work; a null wrapped right skips this call.
		WrapperReferenceRight?.SignAllDerived();
	}
}
}
