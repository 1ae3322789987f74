/*
 * Builds double value data and assigns it to an owner through the definition's
 * AssignPropertyValue. Each of the four kinds (simple, range, tolerance, number in range) has a
 * Create method that fills one proxy layout through CreateDoubleData, where the measure unit is
 * attached and the factory wraps the proxy. Assign overloads with raw numbers build that data
 * first, mode overloads go through CreateDoubleDataOfMode, obsolete Create overloads only forward,
 * and IWideOperation overloads queue the assignment instead of doing it.
 */
using System;
using Welletec.Polynom.Common.Values.Double;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Meta = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Assigning double values. A value is one number, a range, a number with tolerances or a
    /// number in a range; it is made into value data through a proxy of the engine, together with
    /// its measure unit, and the data is assigned through the property definition.
    /// </summary>
    internal partial class DoublePropertyDefinition : IDoublePropertyDefinition
    {
        /// <summary>
        /// A single number fills value, minimum and maximum alike, with zero tolerances: 5.0 gives
        /// value 5, minimum 5, maximum 5, tolerances 0 and 0.
        /// </summary>
        public IDoublePropertyValueData CreateDoublePropertyValueSimpleData(double value, IMeasureUnit measureUnit = null)
        {
            return CreateDoubleData(DoubleValueKind.Simple, value, value, value, 0, 0, measureUnit);
        }

        /// <summary>
        /// For a range the value slot takes the minimum: a range from 2 to 8 gives value 2, minimum
        /// 2, maximum 8, no tolerances; the bounds are passed on as given, in either order.
        /// </summary>
        public IDoublePropertyValueData CreateDoublePropertyValueRangeData(double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return CreateDoubleData(DoubleValueKind.Range, minValue, minValue, maxValue, 0, 0, measureUnit);
        }

        /// <summary>
        /// The tolerances pass through as given and value, minimum and maximum are all the nominal
        /// number: 10 with tolerances 0.1 and 0.2 gives (10, 10, 10, 0.1, 0.2).
        /// </summary>
        public IDoublePropertyValueData CreateDoublePropertyValueToleranceData(double value, double lowerTolerance, double upperTolerance, IMeasureUnit measureUnit = null)
        {
            return CreateDoubleData(DoubleValueKind.Tolerance, value, value, value, lowerTolerance, upperTolerance, measureUnit);
        }

        /// <summary>
        /// Only this kind keeps the number apart from its bounds; tolerances are zero, and whether
        /// the number lies between the bounds is not checked here.
        /// </summary>
        public IDoublePropertyValueData CreateDoublePropertyValueNumberInRangeData(double value, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return CreateDoubleData(DoubleValueKind.NumberInRange, value, minValue, maxValue, 0, 0, measureUnit);
        }

        /// <summary>
        /// This and the three obsolete overloads below only forward to the newer Create methods, so
        /// their results equal those methods' results.
        /// </summary>
        [Obsolete("Became obsolete in version 23")]
        public IDoublePropertyValueData CreateDoublePropertyValueData(double value, IMeasureUnit measureUnit = null)
        {
            return CreateDoublePropertyValueSimpleData(value, measureUnit);
        }

        [Obsolete("Became obsolete in version 23")]
        public IDoublePropertyValueData CreateDoublePropertyValueData(double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return CreateDoublePropertyValueRangeData(minValue, maxValue, measureUnit);
        }

        [Obsolete("Became obsolete in version 23")]
        public IDoublePropertyValueData CreateDoublePropertyValueData(double value, double lowerTolerance, double upperTolerance, IMeasureUnit measureUnit = null)
        {
            return CreateDoublePropertyValueToleranceData(value, lowerTolerance, upperTolerance, measureUnit);
        }

        /// <summary>
        /// The kind is chosen by mode through CreateDoubleDataOfMode, where minValue and maxValue
        /// become the two tolerances in Tolerance mode.
        /// </summary>
        [Obsolete("Became obsolete in version 23")]
        public IDoublePropertyValueData CreateDoublePropertyValueData(DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return CreateDoubleDataOfMode(mode, value, minValue, maxValue, measureUnit);
        }

        /// <summary>
        /// Every other Assign overload ends here; the cast of the base result throws
        /// InvalidCastException if AssignPropertyValue returns another kind of value.
        /// </summary>
        public IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IDoublePropertyValueData data)
        {
            return (IDoublePropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// This and the next three overloads first build data of one kind, then assign it through
        /// the data overload above.
        /// </summary>
        public IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double value, IMeasureUnit measureUnit = null)
        {
            return AssignDoublePropertyValue(owner, contract, CreateDoublePropertyValueSimpleData(value, measureUnit));
        }

        public IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return AssignDoublePropertyValue(owner, contract, CreateDoublePropertyValueRangeData(minValue, maxValue, measureUnit));
        }

        public IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, double value, double lowerTolerance, double upperTolerance, IMeasureUnit measureUnit = null)
        {
            return AssignDoublePropertyValue(owner, contract, CreateDoublePropertyValueToleranceData(value, lowerTolerance, upperTolerance, measureUnit));
        }

        /// <summary>
        /// An unknown mode throws ArgumentOutOfRangeException from CreateDoubleDataOfMode before
        /// anything is assigned.
        /// </summary>
        public IDoublePropertyValue AssignDoublePropertyValue(IPropertyValueOwner owner, IContract contract, DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            return AssignDoublePropertyValue(owner, contract, CreateDoubleDataOfMode(mode, value, minValue, maxValue, measureUnit));
        }

        /// <summary>
        /// The cast needs the concrete WideOperation and throws InvalidCastException for any other
        /// IWideOperation; nothing is assigned now, a closure over the arguments is added, and both
        /// data creation and assignment happen only when that closure runs.
        /// </summary>
        public void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double value, IMeasureUnit measureUnit = null)
        {
            ((WideOperation)wideOperation).Add(() => AssignDoublePropertyValue(owner, contract, value, measureUnit));
        }

        public void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            ((WideOperation)wideOperation).Add(() => AssignDoublePropertyValue(owner, contract, minValue, maxValue, measureUnit));
        }

        public void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double value, double lowerTolerance, double upperTolerance, IMeasureUnit measureUnit = null)
        {
            ((WideOperation)wideOperation).Add(() => AssignDoublePropertyValue(owner, contract, value, lowerTolerance, upperTolerance, measureUnit));
        }

        /// <summary>
        /// Here an unknown mode is only detected when the closure runs, not when it is added to the
        /// wide operation.
        /// </summary>
        public void AssignDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit measureUnit = null)
        {
            ((WideOperation)wideOperation).Add(() => AssignDoublePropertyValue(owner, contract, mode, value, minValue, maxValue, measureUnit));
        }

        /// <summary>
        /// For a number with tolerances the two limits are the lower and the upper tolerance.
        /// </summary>
        private IDoublePropertyValueData CreateDoubleDataOfMode(DoublePropertyMode mode, double value, double minValue, double maxValue, IMeasureUnit measureUnit)
        {
            // Modes map one to one onto the Create methods; Simple ignores minValue and maxValue,
            // and Range ignores value.
            return mode switch
            {
                DoublePropertyMode.Simple => CreateDoublePropertyValueSimpleData(value, measureUnit),
                DoublePropertyMode.Range => CreateDoublePropertyValueRangeData(minValue, maxValue, measureUnit),
                DoublePropertyMode.Tolerance => CreateDoublePropertyValueToleranceData(value, minValue, maxValue, measureUnit),
                DoublePropertyMode.NumberInRange => CreateDoublePropertyValueNumberInRangeData(value, minValue, maxValue, measureUnit),
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };
        }

        /// <summary>
        /// Shared builder for all four kinds: each caller fills the slots its kind uses and passes
        /// copies or zeros for the rest.
        /// </summary>
        private IDoublePropertyValueData CreateDoubleData(DoubleValueKind kind, double value, double minValue, double maxValue,
            double lowerTolerance, double upperTolerance, IMeasureUnit measureUnit)
        {
            var proxy = new Meta.DoublePropertyValueProxy(kind, value, minValue, maxValue, lowerTolerance, upperTolerance,
                Registry.PropertiesModelRegistry.CommonModelRegistry);
            // Without a unit of its own the value is assigned in the default unit of its source.
            if (measureUnit?.WrapperMeasureUnit is IIdentificable unit)
                proxy.MeasureUnitId = CoreObjectIdentifier.Create(unit);

            // The proxy goes to the factory with true, 0 and Guid.Empty, as in the other
            // value-data builders of these definitions; the cast throws InvalidCastException if
            // the factory returns another data type.
            return (IDoublePropertyValueData)Registry.Factory.CreatePropertyValueData(proxy, true, 0, Guid.Empty);
        }

        /// <summary>
        /// This and the two methods below carry UseServerRealization, and their bodies here only
        /// throw NotImplementedException, so a call that reaches them in this class fails.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override ApiPropValueData ToApiPropValueData(IPropertyValueData propertyValue)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override ApiPropValueData ToApiPropValueDataSerialize(IPropertyValueData propertyValue)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public override IPropertyValueData ToApiPropValueDataDeserializeInternal(object propertyValue)
        {
            throw new NotImplementedException();
        }
    }
}
