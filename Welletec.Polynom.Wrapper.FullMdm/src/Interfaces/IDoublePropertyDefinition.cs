/*
 * Declares a numeric property definition bound to a measure entity. It has factories for value
 * data and many overloads that assign a value to an owner under a contract. A value takes one of
 * four shapes: a single value, a min-max range, a value with lower and upper tolerances, or an
 * explicit mode with a value and a range. Each shape has an overload that returns the new value
 * and a void overload that takes an IWideOperation. A ninth overload accepts prebuilt
 * IDoublePropertyValueData, which the Create factories at the end produce.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;
using Properties = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDoublePropertyDefinition : IPropertyDefinition
    {
        [MetaMemberType(MemberTypes.RoleDefault)]
        IMeasureEntity MeasureEntity { get; set; }
        Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition WrapperDoublePropertyDefinition { get; }

        /// <summary>
        /// The four obsolete overloads here are told apart only by argument count and types,
        /// whereas the factories at the end give each shape its own method name.
        /// </summary>
        [Obsolete("Became obsolete in version 23")]
        IDoublePropertyValueData CreateDoublePropertyValueData(double value, IMeasureUnit? measureUnit = null);
        [Obsolete("Became obsolete in version 23")]
        IDoublePropertyValueData CreateDoublePropertyValueData(double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        [Obsolete("Became obsolete in version 23")]
        IDoublePropertyValueData CreateDoublePropertyValueData(double value, double lowerTolerance, double upperTolerance, IMeasureUnit? measureUnit = null);
        [Obsolete("Became obsolete in version 23")]
        IDoublePropertyValueData CreateDoublePropertyValueData(DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        /// <summary>
        /// Both the entity and the unit are required here and are non-nullable, unlike the optional
        /// unit in the value overloads.
        /// </summary>
        IAsyncOperation ChangeMeasureEntityAsync(IMeasureEntity measureEntity, IMeasureUnit measureUnit);
        IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double value, IMeasureUnit? measureUnit = null);
        void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double value, IMeasureUnit? measureUnit = null);
        /// <summary>
        /// The overload is chosen by the doubles passed. AssignDoublePropertyValue(owner, contract,
        /// 10.0, 20.0) binds here with min 10 and max 20, because 20.0 cannot convert to
        /// IMeasureUnit. Adding a third double such as 0.5 binds instead to the tolerance overload,
        /// with value 10.
        /// </summary>
        IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double value, double lowerTolerance, double upperTolerance, IMeasureUnit? measureUnit = null);
        IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double value, double lowerTolerance, double upperTolerance, IMeasureUnit? measureUnit = null);
        void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IDoublePropertyValueData data);

        IDoublePropertyValueData CreateDoublePropertyValueSimpleData(double value, IMeasureUnit? measureUnit = null);
        IDoublePropertyValueData CreateDoublePropertyValueRangeData(double minValue, double maxValue, IMeasureUnit? measureUnit = null);
        IDoublePropertyValueData CreateDoublePropertyValueToleranceData(double value, double lowerTolerance, double upperTolerance, IMeasureUnit? measureUnit = null);
        IDoublePropertyValueData CreateDoublePropertyValueNumberInRangeData(double value, double minValue, double maxValue, IMeasureUnit? measureUnit = null);
    }
}
