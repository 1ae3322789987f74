/*
 * Adapts a wrapped enum string property definition to the API interface, layering event logging, a
 * lazily built item collection and string-typed overloads over
 * EnumWithDescriptionPropertyDefinition. The constructor stores the wrapped definition, subscribes
 * to it at high priority and derives Identifier from its ObjectId. The object-typed overrides of
 * AddItem, RemoveItem and CreateEnumWithDescriptionPropertyValueData cast their argument and
 * forward to the string or IEnumStringItem overloads. Every Contains overload passes straight to
 * the wrapped definition. Adding and removing items run through PropertyDefinitionLogger, which is
 * given the actual operation as a delegate. New wrapped items are turned into API items by
 * Registry.Factory.
 */
#region

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using PolynomBpWrapper = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition;
using PolynomBpWrapperString = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition;
using ApiIEnumStringPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition;
using ApiIEnumWithDescriptionPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionPropertyDefinition;
using ApiIRowPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinition;
using ApiIPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using ApiIDeleteableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject;
using ApiICodeableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject;
using ApiIAbsoluteCodeableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbsoluteCodeableApiObject;
using ApiIBaseGroupMember = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupMember;
using ApiIPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using ApiIAbleToHaveChangeableName = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName;
using ApiIAbleToHaveName = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName;
using ApiIAbleToHaveDescription = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription;
using ApiIEnumStringItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringItem;
using ApiIEnumWithDescriptionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionItem;
using ApiIPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData;
using ApiIPropertyValueOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner;
using PolynomBpWrapperStringItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem;
using ApiIEnumStringPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValue;
using ApiIEnumWithDescriptionPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionPropertyValue;
using ApiIEnumStringPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValueData;
using ApiIEnumWithDescriptionPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionPropertyValueData;

#endregion

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
internal partial class EnumStringPropertyDefinition :
    EnumWithDescriptionPropertyDefinition,
    ApiIEnumStringPropertyDefinition
{
    /// <summary>
    /// Stays null until Items is first read. After that it holds the collection member built over
    /// the wrapped Items, so every later read returns the same collection.
    /// </summary>
    private ICollectionWrappingMember<ApiIEnumStringItem> _itemsMember;

    #region Constructors

    public EnumStringPropertyDefinition(PolynomBpWrapperString wrapperEnumStringPropertyDefinition,
        IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(wrapperEnumStringPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperEnumStringPropertyDefinition = wrapperEnumStringPropertyDefinition;
        // Must follow the assignment, because the subscription targets
        // WrapperEnumStringPropertyDefinition at High priority.
        MainPropertySubscriber.SubscribeTo(WrapperEnumStringPropertyDefinition,
            new Polynom.Common.Subscriptions.SubscriptionInfo(Polynom.Common.Subscriptions.SubscriptionPriority.High));
        // Identifier is set only if Enums.ObjectType has a member named
        // "EnumStringPropertyDefinition"; otherwise it keeps the value left by the base
        // constructor.
        if (Enum.TryParse("EnumStringPropertyDefinition", out Enums.ObjectType type))
            Identifier = new ApiObjectIdentifier(type, WrapperEnumStringPropertyDefinition.ObjectId);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Re-read from Registry on each use rather than cached in a field.
    /// </summary>
    private PropertyDefinitionLogger PropertyDefinitionLogger
    {
        get => Registry.EventLoggersSource.PropertyDefinitionLogger;
    }
    #endregion

    public override Enums.ObjectStorageType WrapperStorageType
    {
        get => WrapperEnumStringPropertyDefinition.StorageType.ToObjectStorageType();
    }

    public override bool WrapperWriteAccess
    {
        get => WrapperEnumStringPropertyDefinition.WriteAccess;
    }

    /// <summary>
    /// Scans the wrapped Items with ordinal string equality and takes only the first match, so with
    /// duplicate values one call removes a single item. For example, with items "A" and "B",
    /// RemoveItem("C") returns false without logging anything, while RemoveItem("A") logs and
    /// deletes "A" and returns true. A null value matches an item whose Value is null.
    /// </summary>
    public bool RemoveItem(string value)
    {
        var item =
            WrapperEnumStringPropertyDefinition.Items.FirstOrDefault(t => t.Value == value);
        if (item == null)
            return false;
        // The delegate ignores its first argument and deletes the found item through IDeleteable.
        // The logger is given the definition and the item.
        PropertyDefinitionLogger.LogRemovingEnumStringItem(
            (_, enumItem) => ((Polynom.Wrapper.Common.Extensions.Model.IDeleteable)enumItem).Delete(),
            WrapperEnumStringPropertyDefinition, item);
        return true;
    }

    public PolynomBpWrapperString WrapperEnumStringPropertyDefinition { get; }

    /// <summary>
    /// The cast throws InvalidCastException for any non-string argument, while null passes through
    /// as a null string.
    /// </summary>
    public override ApiIEnumWithDescriptionItem AddItem(object value, string description = null)
    {
        return AddItem((string)value, description);
    }

    /// <summary>
    /// Same cast rule as AddItem: a non-string argument throws, null is forwarded as a null string.
    /// </summary>
    public override bool RemoveItem(object value)
    {
        return RemoveItem((string)value);
    }

    public Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ApiIEnumStringItem> Items
    {
        // ??= builds the collection member only once, over the wrapped Items, with this definition
        // as owner and "Items" as the member name. Its Collection is returned on every read.
        get => (_itemsMember ??= Registry.Factory.CreateCollectionMember<PolynomBpWrapperStringItem, ApiIEnumStringItem>(
            WrapperEnumStringPropertyDefinition.Items, this, "Items")).Collection;
    }

    public Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
    {
        get => WrapperEnumStringPropertyDefinition;
    }

    /// <summary>
    /// Both object overloads hand the value on unchanged, so any matching rules come from the
    /// wrapped definition.
    /// </summary>
    public override bool Contains(object value)
    {
        return WrapperEnumStringPropertyDefinition.Contains(value);
    }

    public override bool Contains(object value, string description)
    {
        return WrapperEnumStringPropertyDefinition.Contains(value, description);
    }

    /// <summary>
    /// Typed overloads that forward to the wrapped definition in the same way as the object
    /// versions above.
    /// </summary>
    public bool Contains(string value)
    {
        return WrapperEnumStringPropertyDefinition.Contains(value);
    }

    public bool Contains(string value, string description)
    {
        return WrapperEnumStringPropertyDefinition.Contains(value, description);
    }

    public override bool WrapperIsAlive()
    {
        // A null result of the cast gives false rather than an exception.
        return ((Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)WrapperEnumStringPropertyDefinition)?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // The base signing runs first, then the wrapped definition's own SignAllDerived; a null
        // wrapped object is skipped.
        base.WrapperSignAllDerived();
        ((Polynom.Wrapper.Common.Extensions.Model.IModelObject)WrapperEnumStringPropertyDefinition)?.SignAllDerived();
    }

    #region Methods

    /// <summary>
    /// The logger runs the delegate, which calls the wrapped AddItem with value and description
    /// (null by default), and returns the new wrapped item. Registry.Factory then wraps that item
    /// as an API IEnumStringItem.
    /// </summary>
    public ApiIEnumStringItem AddItem(string value, string description = null)
    {
        PolynomBpWrapperStringItem item = PropertyDefinitionLogger.LogAddingEnumStringItem(
            (propertyDefinition, newValue, newDescription) => propertyDefinition.AddItem(newValue, newDescription),
            WrapperEnumStringPropertyDefinition, value, description);
        return Registry.Factory.CreateEnumStringItem(item);
    }

    [GenerationOptionsAttribute(GenerationOptions.UseServerRealization)]
    public override ApiIEnumWithDescriptionPropertyValueData
        CreateEnumWithDescriptionPropertyValueData(ApiIEnumWithDescriptionItem value)
    {
        // The cast throws InvalidCastException if the item is some other kind of
        // enum-with-description item.
        return CreateEnumStringPropertyValueData((ApiIEnumStringItem)value);
    }

    [GenerationOptionsAttribute(GenerationOptions.UseServerRealization)]
    public ApiIEnumStringPropertyValueData CreateEnumStringPropertyValueData(
        ApiIEnumStringItem value)
    {
        // The item itself is not passed on: only its Value and Description go to the two-argument
        // overload, so value must not be null.
        return CreateEnumStringPropertyValueData(value.Value, value.Description);
    }

    #endregion
}
