/*
 * Adapts a wrapped measure unit to the API's IMeasureUnit. Every property read passes straight
 * through to the wrapped object. Every setter first compares the old and new values and, only when
 * they differ, hands the assignment to the measure unit event logger as a lambda, together with
 * the wrapped object, a display label and both values. Construction subscribes to the wrapped
 * object and builds the API identifier. The custom operations treat each unit as a linear mapping
 * from the basic unit: unitValue = basicValue * FromBasicFactor + FromBasicOffset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Common.Subscriptions;
using IWrapperMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class MeasureUnit : ApiObject, IMeasureUnit
{
    #region Constructors

    /// <summary>
    /// The identifier is assigned only if the literal parses as an ObjectType member. Otherwise
    /// Identifier keeps whatever the base constructor left in it.
    /// </summary>
    public MeasureUnit(IWrapperMeasureUnit wrapperMeasureUnit, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
    : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperMeasureUnit = wrapperMeasureUnit;
        // Subscribes with first priority before anything else in this object reads the wrapped
        // unit.
        MainPropertySubscriber.SubscribeTo(WrapperMeasureUnit, new SubscriptionInfo(SubscriptionPriority.First));
        if (Enum.TryParse("MeasureUnit", out ObjectType objectType))
        {
            Identifier = new ApiObjectIdentifier(objectType, WrapperMeasureUnit.ObjectId);
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Resolved from the registry on every access rather than cached, so it always reflects the
    /// registry's current logger source.
    /// </summary>
    private MeasureUnitLogger MeasureUnitLogger => Registry.EventLoggersSource.MeasureUnitLogger;

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperMeasureUnit.StorageType);

    public override bool WrapperWriteAccess => WrapperMeasureUnit.WriteAccess;

    public IWrapperMeasureUnit WrapperMeasureUnit { get; }

    public string Name
    {
        get => WrapperMeasureUnit.Name;
        set
        {
            // None of these setters writes the wrapped object directly. The write is supplied to
            // the logger as the lambda, so an unchanged value produces no logger call at all.
            var oldValue = Name;
            var newValue = value;
            // String != compares values ordinally, so null and an empty string count as different
            // and trigger logging.
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.Name = updatedValue, WrapperMeasureUnit, StringResources.Name, oldValue, newValue);
            }
        }
    }

    [GenerationOptions(GenerationOptions.IsRtf)]
    public string Description
    {
        get => WrapperMeasureUnit.Description;
        set
        {
            var oldValue = Description;
            var newValue = value;
            if (oldValue != newValue)
            {
                // Differs from the other setters only in calling LogPropertyEditingWithoutValues,
                // though it still passes both values.
                MeasureUnitLogger.LogPropertyEditingWithoutValues((measureUnit, _, updatedValue) => measureUnit.Description = updatedValue, WrapperMeasureUnit, StringResources.Description, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string Designation
    {
        get => WrapperMeasureUnit.Designation;
        set
        {
            var oldValue = Designation;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.Designation = updatedValue, WrapperMeasureUnit, StringResources.Designation, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public double FromBasicFactor
    {
        get => WrapperMeasureUnit.FromBasicFactor;
        set
        {
            var oldValue = FromBasicFactor;
            var newValue = value;
            // Exact double comparison: 0.1 + 0.2 differs from 0.3 here. NaN is never equal to
            // itself, so assigning NaN always reaches the logger, even when the current value is
            // already NaN.
            if (oldValue != newValue)
            {
                // The factor is logged under the literal label "k", and the offset below under
                // "b", instead of a string resource.
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.FromBasicFactor = updatedValue, WrapperMeasureUnit, "k", oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public double FromBasicOffset
    {
        get => WrapperMeasureUnit.FromBasicOffset;
        set
        {
            var oldValue = FromBasicOffset;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.FromBasicOffset = updatedValue, WrapperMeasureUnit, "b", oldValue, newValue);
            }
        }
    }

    public string Code
    {
        get => WrapperMeasureUnit.Code;
        set
        {
            var oldValue = Code;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.Code = updatedValue, WrapperMeasureUnit, StringResources.Code, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string CodeOkei
    {
        get => WrapperMeasureUnit.CodeOkei;
        set
        {
            var oldValue = CodeOkei;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.CodeOkei = updatedValue, WrapperMeasureUnit, StringResources.CodeOkei, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string InternationalDesignationOkei
    {
        get => WrapperMeasureUnit.InternationalDesignationOkei;
        set
        {
            var oldValue = InternationalDesignationOkei;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.InternationalDesignationOkei = updatedValue, WrapperMeasureUnit, StringResources.InternationalDesignationOkei, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string InternationalLiteralDesignation
    {
        get => WrapperMeasureUnit.InternationalLiteralDesignation;
        set
        {
            var oldValue = InternationalLiteralDesignation;
            var newValue = value;
            if (oldValue != newValue)
            {
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.InternationalLiteralDesignation = updatedValue, WrapperMeasureUnit,
                    StringResources.InternationalLiteralDesignation, oldValue, newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string LiteralDesignation
    {
        get => WrapperMeasureUnit.LiteralDesignation;
        set
        {
            var oldValue = LiteralDesignation;
            var newValue = value;
            if (oldValue != newValue)
            {
                // This property is logged under the NationalLiteralDesignation label, not one
                // named after the property.
                MeasureUnitLogger.LogPropertyEditing((measureUnit, _, updatedValue) => measureUnit.LiteralDesignation = updatedValue, WrapperMeasureUnit, StringResources.NationalLiteralDesignation, oldValue, newValue);
            }
        }
    }

    /// <summary>
    /// Builds a new list on every read: it requests counting and raw values from the wrapped unit,
    /// then wraps each returned item through the factory.
    /// </summary>
    public IReadOnlyList<Interfaces.IStatisticItem> Statistic => WrapperMeasureUnit.GetStatistic(Registry.PropertiesModelRegistry, StatisticOptions.WithCounting | StatisticOptions.WithRawValues, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator)
        .Select(item => Registry.Factory.CreateStatisticItem(item))
        .ToList();
    #endregion  // Properties

    #region Methods

    public void Delete()
    {
        // The wrapped unit's Delete is passed as a delegate, so the logger receives the deletion
        // as an action rather than the setter running it here.
        MeasureUnitLogger.LogDeleting(WrapperMeasureUnit.Delete, WrapperMeasureUnit);
    }

    #endregion

    #region Derived Attrbibutes

    [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
    public bool IsBasic => WrapperMeasureUnit.IsBasic;

    #endregion  // Derived Attributes

    #region Roles

    [MetaMemberType(MemberTypes.Role)]
    public IMeasureEntity? MeasureEntity => Registry.Factory.Create(WrapperMeasureUnit.MeasureEntity) as IMeasureEntity;

    #endregion  // Roles

    #region Implementation of IApiEntity

    public Guid Id => WrapperMeasureUnit.Id;
    #endregion  // Implementation of IApiEntity

    #region IDeleteableApiObject Members

    /// <summary>
    /// An explicit cast, unlike the neighbouring wrapper properties. It throws InvalidCastException
    /// if the wrapped unit does not implement IDeleteable.
    /// </summary>
    public Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => (Polynom.Wrapper.Common.Extensions.Model.IDeleteable)WrapperMeasureUnit;

    #endregion

    #region ICodeableApiObject Members

    public Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperMeasureUnit;

    #endregion

    #region IAbleToHaveChangeableName Members

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperMeasureUnit;

    #endregion

    #region IAbleToHaveName Members

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperMeasureUnit;

    #endregion

    #region IAbleToHaveDescription Members

    public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperMeasureUnit;

    #endregion

    #region Custom operations

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public double ConvertTo(IMeasureUnit dstUnit, double value)
    {
        // A null destination means no conversion: the input is returned unchanged.
        if (dstUnit == null)
        {
            return value;
        }

        // This check runs before IsBasic on this unit, so when both units are basic, only
        // ConvertToBasicUnit on this unit is applied.
        if (dstUnit.IsBasic)
        {
            return ConvertToBasicUnit(value);
        }

        if (IsBasic)
        {
            return dstUnit.ConvertFromBasicUnit(value);
        }

        // Neither unit is basic, so the value goes through the basic unit. Example: this unit has
        // factor 1000 and offset 0, and the destination has factor 100 and offset 0. Then 5000
        // becomes 5 in basic units, then 500 in destination units.
        double basicUnitValue = ConvertToBasicUnit(value);
        return dstUnit.ConvertFromBasicUnit(basicUnitValue);
    }

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public double ConvertFromBasicUnit(double value)
    {
        // Example: with factor 1.8 and offset 32, a basic value of 10 becomes 10 * 1.8 + 32 = 50.
        return (value * FromBasicFactor) + FromBasicOffset;
    }

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public double ConvertToBasicUnit(double value)
    {
        // Exact inverse of ConvertFromBasicUnit: (50 - 32) / 1.8 = 10. A factor of 0 does not
        // throw for doubles. The result is then positive or negative infinity, or NaN when the
        // numerator is also 0.
        return (value - FromBasicOffset) / FromBasicFactor;
    }

    #endregion

    #region Helpers

    public override bool WrapperIsAlive()
    {
        // Reports false both when the wrapped unit is null and when it is not alive.
        return WrapperMeasureUnit?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // Base derived attributes are signed first, then the wrapped unit's. The null-conditional
        // call skips the wrapped unit when it is null.
        base.WrapperSignAllDerived();
        WrapperMeasureUnit?.SignAllDerived();
    }

    #endregion
}
