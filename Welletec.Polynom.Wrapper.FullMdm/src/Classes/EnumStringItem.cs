/*
 * Adapts a wrapped enum string item to the API item interface, adding event logging and change
 * subscription on top of EnumWithDescriptionItem. The constructor stores the wrapped item,
 * subscribes to it and derives Identifier from its ObjectId. Storage type, write access, liveness
 * and Value are read straight from the wrapped item. Writes to Value and Delete go through the
 * EnumStringItemLogger taken from the registry, which receives the real operation as a delegate.
 * The remaining Wrapper* properties return that same wrapped item viewed through different
 * interfaces.
 */
#region

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using PolynomBpWrapper = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem;
using PolynomBpWrapperString = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem;
using ApiIEnumStringItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringItem;
using ApiIEnumWithDescriptionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumWithDescriptionItem;
using ApiIRowPropertyDefinitionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinitionItem;
using ApiIDeleteableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject;
#endregion

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
internal class EnumStringItem :
    EnumWithDescriptionItem,
    ApiIEnumStringItem
{
    #region Constructors

    public EnumStringItem(PolynomBpWrapperString wrapperEnumStringItem,
        IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(wrapperEnumStringItem, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperEnumStringItem = wrapperEnumStringItem;
        // The subscription uses WrapperEnumStringItem, so it has to come after the assignment
        // above. It registers the wrapped item with MainPropertySubscriber at High priority.
        MainPropertySubscriber.SubscribeTo(WrapperEnumStringItem,
            new Polynom.Common.Subscriptions.SubscriptionInfo(Polynom.Common.Subscriptions.SubscriptionPriority.High));
        // Identifier is set only when Enums.ObjectType has a member named "EnumStringItem".
        // Otherwise TryParse returns false and Identifier keeps whatever the base constructor left
        // in it.
        if (Enum.TryParse("EnumStringItem", out Enums.ObjectType type))
            Identifier = new ApiObjectIdentifier(type, WrapperEnumStringItem.ObjectId);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Looked up through Registry on every access, so it always reflects the registry's current
    /// logger source.
    /// </summary>
    private EnumStringItemLogger EnumStringItemLogger => Registry.EventLoggersSource.EnumStringItemLogger;

    public override Enums.ObjectStorageType WrapperStorageType
    {
        get => WrapperEnumStringItem.StorageType.ToObjectStorageType();
    }

    public override bool WrapperWriteAccess
    {
        get => WrapperEnumStringItem.WriteAccess;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string Value
    {
        get => WrapperEnumStringItem.Value;
        set
        {
            // The old value is captured before the write so the logger can be given both the old
            // and the new value.
            var oldValue = Value;
            string val = value;
            // The string == comparison is ordinal and case-sensitive. Setting "abc" over "abc"
            // does nothing at all: no log entry and no write. Setting "ABC" over "abc" counts as a
            // change. Two nulls compare equal. The actual assignment reaches the wrapped item only
            // when the logger runs the delegate.
            if (oldValue != val)
                EnumStringItemLogger.LogValueChanging(() => WrapperEnumStringItem.Value = val, WrapperEnumStringItem,
                    WrapperEnumStringItem.PropertyDefinition, oldValue, val);
        }
    }

    #endregion

    #region Methods

    [GenerationOptionsAttribute(GenerationOptions.ShouldNotBeGenerated)]
    public override void Delete()
    {
        // The delegate ignores its first argument and deletes the item it is handed, cast to
        // IDeleteable. The logger also receives the item's PropertyDefinition.
        EnumStringItemLogger.LogDeleting(
            (_, enumItem) => ((Polynom.Wrapper.Common.Extensions.Model.IDeleteable)enumItem).Delete(),
            WrapperEnumStringItem, WrapperEnumStringItem.PropertyDefinition);
    }
    #endregion

    public PolynomBpWrapperString WrapperEnumStringItem { get; }
    public PolynomBpWrapper WrapperEnumWithDescriptionItem
    {
        get => WrapperEnumStringItem;
    }

    public Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem
    {
        get => WrapperEnumStringItem;
    }

    public Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
    {
        get => WrapperEnumStringItem;
    }

    public override bool WrapperIsAlive()
    {
        // If the cast yields null, ?. together with ?? makes the result false instead of throwing.
        return ((Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)WrapperEnumStringItem)?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // The base signing runs first, then the wrapped object's own SignAllDerived; a null
        // wrapped object is skipped.
        base.WrapperSignAllDerived();
        ((Polynom.Wrapper.Common.Extensions.Model.IModelObject)WrapperEnumStringItem)?.SignAllDerived();
    }
}
