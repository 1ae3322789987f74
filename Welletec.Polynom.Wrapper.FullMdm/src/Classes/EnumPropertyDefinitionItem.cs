/*
 * Adapts a wrapped enum definition item to the FullMdm model interfaces. The constructor keeps the
 * wrapped item, subscribes to it with main priority and builds the API identifier from its object
 * id. Storage type, write access and liveness are read from the wrapped item afterwards, and its
 * base-interface views all return that same object.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class EnumPropertyDefinitionItem
	: SimpleRowPropertyDefinitionItem, IEnumPropertyDefinitionItem
{
	/// <summary>
	/// Assignment comes first because the subscription and the identifier both read
	/// WrapperEnumPropertyDefinitionItem. A type name that does not parse leaves Identifier unset
	/// here.
	/// </summary>
	public EnumPropertyDefinitionItem(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem wrapperEnumPropertyDefinitionItem,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperEnumPropertyDefinitionItem, registry, subscriptionsManager, objectIdMapper)
	{
		WrapperEnumPropertyDefinitionItem = wrapperEnumPropertyDefinitionItem;
		MainPropertySubscriber.SubscribeTo(WrapperEnumPropertyDefinitionItem, new SubscriptionInfo(SubscriptionPriority.Main));
		if (Enum.TryParse("EnumPropertyDefinitionItem", out ObjectType objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperEnumPropertyDefinitionItem.ObjectId);
		}
	}

	/// <summary>
	/// Mapped from the wrapped item's storage type on each read.
	/// </summary>
	public override ObjectStorageType WrapperStorageType
	{
		get
		{
			return WrapperEnumPropertyDefinitionItem.StorageType.ToObjectStorageType();
		}
	}

	public override bool WrapperWriteAccess
	{
		get
		{
			return WrapperEnumPropertyDefinitionItem.WriteAccess;
		}
	}

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem WrapperEnumPropertyDefinitionItem { get; }
	/// <summary>
	/// The same wrapped item, typed for the interfaces the base classes use.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinitionItem WrapperSimpleRowPropertyDefinitionItem => WrapperEnumPropertyDefinitionItem;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperEnumPropertyDefinitionItem;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumPropertyDefinitionItem;
	/// <summary>
	/// Returns false when the wrapped item is not IAbleToDie.
	/// </summary>
	public override bool WrapperIsAlive() => (WrapperEnumPropertyDefinitionItem as IAbleToDie)?.IsAlive ?? false;
	/// <summary>
	/// Signs the base part first, then the wrapped item if it is an IModelObject.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		(WrapperEnumPropertyDefinitionItem as IModelObject)?.SignAllDerived();
	}
}
