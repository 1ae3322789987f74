/*
 * Adapts a wrapped enum property definition to the FullMdm model interfaces. The constructor
 * stores the wrapped definition, subscribes to it with main priority and builds the API
 * identifier; storage type, write access and liveness are then read from it. Items is exposed as a
 * model collection that is created lazily through the registry factory. AddItem adds an entry on
 * the wrapped definition, then turns the new wrapped item into a FullMdm item through the same
 * factory. A set of properties returns that one wrapped object under each interface the base types
 * expect.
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
internal class EnumPropertyDefinition
	: SimpleRowPropertyDefinition, IEnumPropertyDefinition
{
	/// <summary>
	/// Null until Items is first read. After that it holds the collection member that maps wrapped
	/// items to FullMdm items.
	/// </summary>
	private ICollectionWrappingMember<IEnumPropertyDefinitionItem> _itemsMember;

	/// <summary>
	/// The wrapped definition must be assigned before the subscription and identifier steps, since
	/// both read it. If the class name does not parse as an ObjectType, no identifier is set here.
	/// </summary>
	public EnumPropertyDefinition(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition wrapperEnumPropertyDefinition,
		IFullMdmRegistry registry,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper)
		: base(wrapperEnumPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
	{
		WrapperEnumPropertyDefinition = wrapperEnumPropertyDefinition;
		MainPropertySubscriber.SubscribeTo(WrapperEnumPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Main));
		if (Enum.TryParse("EnumPropertyDefinition", out ObjectType objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, WrapperEnumPropertyDefinition.ObjectId);
		}
	}

	public override ObjectStorageType WrapperStorageType
	{
		get
		{
			return WrapperEnumPropertyDefinition.StorageType.ToObjectStorageType();
		}
	}

	/// <summary>
	/// Reports whatever write access the wrapped definition gives at the moment of the call.
	/// </summary>
	public override bool WrapperWriteAccess
	{
		get
		{
			return WrapperEnumPropertyDefinition.WriteAccess;
		}
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumPropertyValue AssignEnumPropertyValue(IPropertyValueOwner owner, IContract contract, string value)
	{
		throw new NotImplementedException();
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public void AssignEnumPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value)
	{
		throw new NotImplementedException();
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumPropertyValue AssignEnumPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumPropertyValueData data)
	{
		throw new NotImplementedException();
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumPropertyValueData CreateEnumPropertyValueData(string value)
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// The first access creates the member from the wrapped Items, with this object as owner and
	/// the name "Items". Later accesses reuse it through ??=.
	/// </summary>
	public IModelCollection<IEnumPropertyDefinitionItem> Items
	{
		get
		{
			return (_itemsMember ??= Registry.Factory.CreateCollectionMember<
				Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem,
				IEnumPropertyDefinitionItem>(WrapperEnumPropertyDefinition.Items, this, "Items")).Collection;
		}
	}

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition WrapperEnumPropertyDefinition { get; }
	/// <summary>
	/// Each of these returns the same wrapped definition typed as a base interface, so code written
	/// against those interfaces reaches it without a cast.
	/// </summary>
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinition WrapperSimpleRowPropertyDefinition => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperEnumPropertyDefinition;
	public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperEnumPropertyDefinition;

	/// <summary>
	/// The wrapped definition creates the entry. The factory result is cast with as, so the return
	/// is null if the factory yields something that is not an IEnumPropertyDefinitionItem.
	/// </summary>
	public IEnumPropertyDefinitionItem AddItem(string item)
	{
		var newWrapper = WrapperEnumPropertyDefinition.AddItem(item);
		return Registry.Factory.Create(newWrapper) as IEnumPropertyDefinitionItem;
	}

	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public override IPropertyValueData GetDefaultPropertyValueData()
	{
		throw new NotImplementedException();
	}

	public override ApiPropValueData ToApiPropValueDataSerialize(IPropertyValueData propertyValue)
	{
		throw new NotImplementedException();
	}

	public override IPropertyValueData ToApiPropValueDataDeserializeInternal(object propertyValue)
	{
		throw new NotImplementedException();
	}

	public override ApiPropValueData ToApiPropValueData(IPropertyValueData propertyValue)
	{
		throw new NotImplementedException();
	}

	public static ApiPropValueData EnumToData(EnumPropertyValueData enumPropertyValueData)
	{
		throw new NotImplementedException();
	}

	public ApiPropValueData EnumToData(string value)
	{
		throw new NotImplementedException();
	}

	public static ApiPropValueData EnumToData(IEnumPropertyValueData enumPropertyValueData)
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// False when the wrapped definition does not implement IAbleToDie.
	/// </summary>
	public override bool WrapperIsAlive() => (WrapperEnumPropertyDefinition as IAbleToDie)?.IsAlive ?? false;
	/// <summary>
	/// Base signing runs first. The wrapped object's own SignAllDerived runs next, and only when it
	/// is an IModelObject.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		(WrapperEnumPropertyDefinition as IModelObject)?.SignAllDerived();
	}
}
