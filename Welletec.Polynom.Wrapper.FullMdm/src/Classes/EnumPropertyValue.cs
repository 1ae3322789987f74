/*
 * Adapts a wrapped enum property value, whose value is a string, to the FullMdm model interfaces.
 * The constructor stores the wrapped value, subscribes to it and builds its identifier. After
 * that, Value, Item, ToBytes, storage type, write access and liveness are all read from the
 * wrapped object, and equality compares the wrapped objects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class EnumPropertyValue
	: PropertyValue, IEnumPropertyValue, IEquatable<EnumPropertyValue>
{
	/// <summary>
	/// The wrapped value is stored before it is subscribed to and used for the identifier. If the
	/// class name is not an ObjectType member, Identifier is not set here.
	/// </summary>
	public EnumPropertyValue(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue wrapperEnumPropertyValue,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperEnumPropertyValue, registry, subscriptionsManager, objectIdMapper)
	{
		WrapperEnumPropertyValue = wrapperEnumPropertyValue;
		MainPropertySubscriber.SubscribeTo(WrapperEnumPropertyValue, new SubscriptionInfo(SubscriptionPriority.Main));
		if (Enum.TryParse("EnumPropertyValue", out ObjectType objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperEnumPropertyValue.ObjectId);
		}
	}

	public override ObjectStorageType WrapperStorageType
	{
		get
		{
			return WrapperEnumPropertyValue.StorageType.ToObjectStorageType();
		}
	}

	public override bool WrapperWriteAccess
	{
		get
		{
			return WrapperEnumPropertyValue.WriteAccess;
		}
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public override IPropertyValueData ToValueData() { throw new NotImplementedException(); }
	/// <summary>
	/// The string comes straight from the wrapped value on each read.
	/// </summary>
	public string Value => WrapperEnumPropertyValue.Value;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue WrapperEnumPropertyValue { get; }
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumPropertyValue;
	/// <summary>
	/// Serialization is left entirely to the wrapped value.
	/// </summary>
	public override byte[] ToBytes() { return WrapperEnumPropertyValue.ToBytes(); }

	public Welletec.Polynom.Common.EnumItem Item => WrapperEnumPropertyValue.Item;
	/// <summary>
	/// Equal when the wrapped values are equal by their own Equals; a null other is passed on as
	/// null.
	/// </summary>
	public bool Equals([AllowNull] EnumPropertyValue other) => WrapperEnumPropertyValue.Equals(other?.WrapperEnumPropertyValue);
	public override bool WrapperIsAlive() => (WrapperEnumPropertyValue as IAbleToDie)?.IsAlive ?? false;
	/// <summary>
	/// Base signing comes before the wrapped value's, and the latter is skipped unless the wrapped
	/// value is an IModelObject.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		(WrapperEnumPropertyValue as IModelObject)?.SignAllDerived();
	}
}
