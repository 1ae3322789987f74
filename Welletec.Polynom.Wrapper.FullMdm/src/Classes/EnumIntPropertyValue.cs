/*
 * Adapts a wrapped enum property value whose items carry an int, exposing it through the FullMdm
 * model interfaces. Storage type, write access, liveness and equality are all forwarded to the one
 * wrapped object held in WrapperEnumIntPropertyValue. The constructor stores that object,
 * subscribes the main property subscriber to it and builds the API identifier from its object id.
 * Reads of Value go through the registry's factory, which turns the wrapped value into an
 * IEnumIntItem.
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
internal partial class EnumIntPropertyValue
	: EnumWithDescriptionPropertyValue, IEnumIntPropertyValue, IEquatable<EnumIntPropertyValue>, Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntValue
{
	/// <summary>
	/// The wrapped object is assigned first because both the subscription and the identifier read
	/// it through the property. The ObjectType is found by parsing the class name. If the enum has
	/// no member with that name, Identifier is not set here and keeps whatever the base constructor
	/// left.
	/// </summary>
	public EnumIntPropertyValue(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue wrapperEnumIntPropertyValue,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperEnumIntPropertyValue, registry, subscriptionsManager, objectIdMapper)
	{
		WrapperEnumIntPropertyValue = wrapperEnumIntPropertyValue;
		MainPropertySubscriber.SubscribeTo(WrapperEnumIntPropertyValue, new SubscriptionInfo(SubscriptionPriority.Main));
		if (Enum.TryParse("EnumIntPropertyValue", out ObjectType objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperEnumIntPropertyValue.ObjectId);
		}
	}

	/// <summary>
	/// Converted from the wrapped object's storage type on every read; nothing is cached.
	/// </summary>
	public override ObjectStorageType WrapperStorageType
	{
		get
		{
			return WrapperEnumIntPropertyValue.StorageType.ToObjectStorageType();
		}
	}

	public override bool WrapperWriteAccess
	{
		get
		{
			return WrapperEnumIntPropertyValue.WriteAccess;
		}
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public override byte[] ToBytes()
	{
		throw new NotImplementedException();
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public override IPropertyValueData ToValueData()
	{
		throw new NotImplementedException();
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem IEnumIntPropertyValueData.Value => throw new NotImplementedException();

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue WrapperEnumIntPropertyValue { get; }

	/// <summary>
	/// The same wrapped object is exposed under its base interface types for code that works at
	/// those levels.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue => WrapperEnumIntPropertyValue;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumIntPropertyValue;

	Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionValue.Item => Item;

	public Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem Item => throw new NotImplementedException();

	/// <summary>
	/// Equality is delegated to the wrapped objects, so two adapters are equal when their wrapped
	/// values are. A null other passes null on to the wrapped Equals.
	/// </summary>
	public bool Equals([AllowNull] EnumIntPropertyValue other) => WrapperEnumIntPropertyValue.Equals(other?.WrapperEnumIntPropertyValue);
	/// <summary>
	/// An object that does not implement IAbleToDie is reported as not alive.
	/// </summary>
	public override bool WrapperIsAlive() => (WrapperEnumIntPropertyValue as IAbleToDie)?.IsAlive ?? false;
	/// <summary>
	/// Signs the base part first, then the wrapped object; the second step is skipped when the
	/// wrapped object is not an IModelObject.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		(WrapperEnumIntPropertyValue as IModelObject)?.SignAllDerived();
	}
	/// <summary>
	/// Each read asks the registry factory to convert the wrapped value; the result is not cached
	/// here.
	/// </summary>
	public IEnumIntItem Value => Registry.Factory.CreateEnumIntItem(WrapperEnumIntPropertyValue.Value);
}
