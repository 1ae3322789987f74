/*
 * Presents a double-valued property value from the wrapper model as a full-MDM API object,
 * converting its stored numbers into a measure unit. The first constructor resolves the identifier
 * from the ObjectType enum, while the second takes a ready identifier and a fixed unit that then
 * overrides the wrapped value's own unit. The value, its limits and its tolerances all pass
 * through MeasureUnit, which falls back to a factory-created unit for the wrapped value. The other
 * members forward to the wrapped value.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Common.Values.Double;
using IDoublePropertyValue = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class DoublePropertyValue : PropertyValue
{
    /// <summary>
    /// Set only by the second constructor; when present it takes precedence over the wrapped
    /// value's unit.
    /// </summary>
    private readonly IMeasureUnit? _measureUnit;
    public DoublePropertyValue(IDoublePropertyValue wrapperDoublePropertyValue, IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager, IObjectIdMapper? objectIdMapper)
        : base(wrapperDoublePropertyValue, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperDoublePropertyValue = wrapperDoublePropertyValue;

        MainPropertySubscriber.SubscribeTo(WrapperDoublePropertyValue, new(SubscriptionPriority.ModelObjectStateChange));

        // Identifier is set only if ObjectType has a member named after this class; otherwise the
        // base constructor's value stays.
        if (Enum.TryParse(nameof(DoublePropertyValue), out ObjectType objectType))
        {
            Identifier = new ApiObjectIdentifier(objectType, WrapperDoublePropertyValue.ObjectId);
        }
    }

    /// <summary>
    /// Used when the identifier and the display unit are already known: no enum lookup is done, and
    /// the given unit governs the conversion of every numeric member.
    /// </summary>
    public DoublePropertyValue(IDoublePropertyValue wrapperDoublePropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper? objectIdMapper, ApiObjectIdentifier identifier, IMeasureUnit measureUnit)
    : base(wrapperDoublePropertyValue, registry, subscriptionsManager, objectIdMapper, identifier)
    {
        WrapperDoublePropertyValue = wrapperDoublePropertyValue;

        MainPropertySubscriber.SubscribeTo(WrapperDoublePropertyValue, new(SubscriptionPriority.ModelObjectStateChange));

        _measureUnit = measureUnit;
    }

    public override ObjectStorageType WrapperStorageType
        => WrapperDoublePropertyValue.StorageType.ToObjectStorageType(); 

    public override bool WrapperWriteAccess
        => WrapperDoublePropertyValue.WriteAccess;

    public IDoublePropertyValue WrapperDoublePropertyValue { get; }

    /// <summary>
    /// Maps by number: the wrapped format type is narrowed to a byte and then cast, so both enums
    /// have to share underlying values.
    /// </summary>
    public DoublePropertyMode Mode
        => (DoublePropertyMode)(byte)WrapperDoublePropertyValue.FormatType;

    [MetaMemberType(MemberTypes.RoleDefault)]
    public IMeasureUnit MeasureUnit
    {
        get
        {
            // A null unit here falls through to the factory path, whose result becomes null when
            // it is not an IMeasureUnit.
            if (_measureUnit != null)
            {
                return _measureUnit;
            }

            return Registry.Factory.Create(WrapperDoublePropertyValue.MeasureUnit) as IMeasureUnit;
        }
    }

    /// <summary>
    /// Wrapped numbers are held in the basic unit and converted on each read; with no unit the raw
    /// number is returned, so a stored 2.5 reads as 2.5.
    /// </summary>
    public double Value => MeasureUnit?.ConvertFromBasicUnit(WrapperDoublePropertyValue.Value) ?? WrapperDoublePropertyValue.Value;

    /// <summary>
    /// Limits use the same conversion as Value, so they stay comparable with it.
    /// </summary>
    public double MinValue => MeasureUnit?.ConvertFromBasicUnit(WrapperDoublePropertyValue.MinValue) ?? WrapperDoublePropertyValue.MinValue;

    public double MaxValue => MeasureUnit?.ConvertFromBasicUnit(WrapperDoublePropertyValue.MaxValue) ?? WrapperDoublePropertyValue.MaxValue;

    /// <summary>
    /// Tolerances go through the same unit as the value itself.
    /// </summary>
    public double LowerTolerance => MeasureUnit?.ConvertFromBasicUnit(WrapperDoublePropertyValue.LowerTolerance) ?? WrapperDoublePropertyValue.LowerTolerance;

    public double UpperTolerance => MeasureUnit?.ConvertFromBasicUnit(WrapperDoublePropertyValue.UpperTolerance) ?? WrapperDoublePropertyValue.UpperTolerance;


    #region Вспомогательные

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperDoublePropertyValue;

    #endregion

    /// <summary>
    /// The bytes come from the wrapped value directly, so a fixed unit given to the second
    /// constructor plays no part in them.
    /// </summary>
    public override byte[] ToBytes()
        => WrapperDoublePropertyValue.ToBytes();

    public DoubleValueKind Kind
        => WrapperDoublePropertyValue.Kind;

    public int MeasureUnitObjectId
        => WrapperDoublePropertyValue.MeasureUnitObjectId;

    /// <summary>
    /// Equality is that of the wrapped values; a null argument passes null on to the wrapped
    /// Equals.
    /// </summary>
    public bool Equals(DoublePropertyValue other)
        => WrapperDoublePropertyValue.Equals(other?.WrapperDoublePropertyValue);

    /// <summary>
    /// False when the wrapped value does not implement IAbleToDie.
    /// </summary>
    public override bool WrapperIsAlive()
        => (WrapperDoublePropertyValue as Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // Base marking runs first, then the wrapped value's own if it is an IModelObject.
        base.WrapperSignAllDerived();
        (WrapperDoublePropertyValue as Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject)?.SignAllDerived();
    }
}
