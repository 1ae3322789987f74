/*
 * Wraps a wrapper-layer bool enum property definition as an API object and manages its items. The
 * constructor stores the wrapped definition, subscribes the main property subscriber to it at
 * highest priority and builds an identifier. Most members forward to that one wrapped instance,
 * often recast to a base interface. Adding and removing items go through the property definition
 * event logger, which is handed the actual add or delete as a delegate, and added items are
 * wrapped by the registry factory. The Items collection is built lazily from the wrapped item list
 * and cached in a field.
 */
using System;
using System.Linq;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using IBoolItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolItem;
using IBoolPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition;
using IBoolPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValueData;
using IWrapperEnumBoolItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem;
using IWrapperEnumBoolPropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition;
using PropertiesModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class EnumBoolPropertyDefinition : EnumWithDescriptionPropertyDefinition, IBoolPropertyDefinition
{
    /// <summary>
    /// Created on the first read of Items and reused afterwards, so later reads return the
    /// collection of the same wrapping member.
    /// </summary>
    private ICollectionWrappingMember<IEnumBoolItem> _itemsMember;

    public EnumBoolPropertyDefinition(IWrapperEnumBoolPropertyDefinition wrapperEnumBoolPropertyDefinition, IFullMdmRegistry registry,
                                      ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperEnumBoolPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperEnumBoolPropertyDefinition = wrapperEnumBoolPropertyDefinition;
        MainPropertySubscriber.SubscribeTo((IPublisher)WrapperEnumBoolPropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Highest), default(SubscriptionMode));
        // Identifier is set only when Enums.ObjectType has a member named exactly
        // EnumBoolPropertyDefinition.
        if (Enum.TryParse("EnumBoolPropertyDefinition", out Enums.ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, (WrapperEnumBoolPropertyDefinition as IIdentificable).ObjectId);
    }

    /// <summary>
    /// Fetched from the registry on every use rather than cached.
    /// </summary>
    private PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;

    public IWrapperEnumBoolPropertyDefinition WrapperEnumBoolPropertyDefinition { get; }
					  
    public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType((WrapperEnumBoolPropertyDefinition as IStoreable).StorageType);

    public override bool WrapperWriteAccess => WrapperEnumBoolPropertyDefinition.WriteAccess;

    #region Методы
	/// <summary>
	/// The object is unboxed to bool, so a non-bool value throws InvalidCastException and null
	/// throws NullReferenceException before the logger is reached.
	/// </summary>
	public override IEnumWithDescriptionItem AddItem(object value, string description = null) => AddItem((bool)value, description);

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public override void AssignEnumWithDescriptionPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner,
                                                            IContract contract, IEnumWithDescriptionItem value) 
		=> throw new NotImplementedException();

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public override IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner,
                                                                                       IContract contract, IEnumWithDescriptionPropertyValueData data) 
                => throw new NotImplementedException();

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public override IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner,
                                                                                       IContract contract, IEnumWithDescriptionItem value) 
                => throw new NotImplementedException();
    #endregion

    #region Функции
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IEnumBoolPropertyValue AssignEnumBoolPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumBoolPropertyValueData data) 
                => throw new NotImplementedException();

    public bool RemoveItem(bool value)
    {
		// Only the first item with a matching Value is taken; if two items carry the same value,
		// one call removes only one of them.
		IWrapperEnumBoolItem item = WrapperEnumBoolPropertyDefinition.Items.FirstOrDefault(t => t.Value == value);
        // No match returns false without calling the logger, e.g. with items {true} only,
        // RemoveItem(false) returns false.
        if (item == default)
            return false;

		// The delete goes to the logger as a delegate casting the item to IDeleteable, and true is
		// returned after that call. With items {true, false}, RemoveItem(true) hands the true item
		// over and returns true; if it is gone afterwards, a second call finds nothing and returns
		// false.
		PropertyDefinitionLogger.LogRemovingEnumBoolItem((_, enumItem) => ((IDeleteable)enumItem).Delete(),
													  WrapperEnumBoolPropertyDefinition, item);
	    return true;
    }

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IEnumBoolPropertyValueData CreateEnumBoolPropertyValueData(bool value, string description) 
			=> throw new NotImplementedException();

	/// <summary>
	/// A base-typed item is cast to the bool item interface and routed through the overload that
	/// unpacks its Value and Description.
	/// </summary>
	[GenerationOptions(GenerationOptions.UseServerRealization)]
	public override IEnumWithDescriptionPropertyValueData CreateEnumWithDescriptionPropertyValueData(IEnumWithDescriptionItem value) 
				=> CreateEnumBoolPropertyValueData((value as IEnumBoolItem));
	#endregion

	#region Обертки
	/// <summary>
	/// The ??= builds the wrapping member from the wrapped Items only while the field is null;
	/// nameof(Items) names the member being wrapped.
	/// </summary>
	public IModelCollection<IBoolItem> Items => (_itemsMember ??= Registry.Factory.CreateCollectionMember<IWrapperEnumBoolItem, IEnumBoolItem>
																  (WrapperEnumBoolPropertyDefinition.Items, this, nameof(Items))).Collection;

	/// <summary>
	/// This and the following wrapper properties all return the same wrapped definition, each typed
	/// as one of the interfaces it implements.
	/// </summary>
	public PropertiesModel.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition => WrapperEnumBoolPropertyDefinition;

	public PropertiesModel.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition => WrapperEnumBoolPropertyDefinition;

	public PropertiesModel.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperEnumBoolPropertyDefinition;

	public PropertiesModel.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperEnumBoolPropertyDefinition;

	public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperEnumBoolPropertyDefinition;

	/// <summary>
	/// The cast to the base interface selects its object-typed Contains rather than the bool
	/// overloads used below.
	/// </summary>
	public override bool Contains(object value) => (WrapperEnumBoolPropertyDefinition as PropertiesModel.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition).Contains(value);

    public override bool Contains(object value, string description) => (WrapperEnumBoolPropertyDefinition as PropertiesModel.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition).Contains(value, description);

    public bool Contains(bool value) => WrapperEnumBoolPropertyDefinition.Contains(value);

    public bool Contains(bool value, string description) => WrapperEnumBoolPropertyDefinition.Contains(value, description);
    #endregion

    public override IPropertyValueData GetDefaultPropertyValueData() => throw new NotImplementedException();

    public override ApiPropValueData ToApiPropValueData(IPropertyValueData propertyValue) => throw new NotImplementedException();

    public override ApiPropValueData ToApiPropValueDataSerialize(IPropertyValueData propertyValue) => throw new NotImplementedException();

    public override IPropertyValueData ToApiPropValueDataDeserializeInternal(object propertyValue) => throw new NotImplementedException();

    /// <summary>
    /// A null wrapped definition counts as not alive.
    /// </summary>
    public override bool WrapperIsAlive()
                            => WrapperEnumBoolPropertyDefinition?.IsAlive ?? false;
	
	/// <summary>
	/// Base signing comes first; the wrapped definition is signed as well only if it implements
	/// IModelObject.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		base.WrapperSignAllDerived();
		(WrapperEnumBoolPropertyDefinition as IModelObject)?.SignAllDerived();
	}
    #region Функции с глубокой возросшей сложностью атоматизации
    [GenerationOptions(GenerationOptions.UseServerRealization)]
	public IEnumBoolPropertyValue AssignEnumBoolPropertyValue(IPropertyValueOwner owner,
															      IContract contract,
															      IBoolItem value) => throw new NotImplementedException();

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public void AssignEnumBoolPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner,
														  IContract contract,
														  IBoolItem value) => throw new NotImplementedException();

    /// <summary>
    /// Unpacks the item into its bool value and description and delegates to the two-argument
    /// overload.
    /// </summary>
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IEnumBoolPropertyValueData CreateEnumBoolPropertyValueData(IBoolItem value) 
														=> CreateEnumBoolPropertyValueData(value.Value, value.Description);
    #endregion

    /// <summary>
    /// Unboxes to bool like AddItem(object), with the same exceptions for non-bool or null input.
    /// </summary>
    public override bool RemoveItem(object value)
		=> RemoveItem((bool)value);
    public IBoolItem AddItem(bool value, string description = null)
	{
		// The logger gets the add as a delegate that calls the wrapped definition's AddItem with
		// the value and the description, which defaults to null and is passed on unchanged.
		// Whatever the logger returns is given to the registry factory to produce the API-level
		// item.
		var enumBoolWrapper = PropertyDefinitionLogger.LogAddingEnumBoolItem((propertyDefinition, newValue, newDescription) => 
													propertyDefinition.AddItem(newValue, newDescription), WrapperEnumBoolPropertyDefinition, value, description);
		return Registry.Factory.CreateEnumBoolItem(enumBoolWrapper);
	}
}
