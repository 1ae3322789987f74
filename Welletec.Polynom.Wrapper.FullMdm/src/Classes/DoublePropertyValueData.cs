/*
 * Exposes one numeric property value through read-only members that read the wrapped proxy on
 * every access, so they reflect whatever the proxy currently holds. The proxy's kind is mapped to
 * the public mode enum, and the measure unit is resolved through the registry's measurements model
 * and wrapped by the registry's factory.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Engine.Common.Identificable;
using ModelMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using MeasureUnitGetter = Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelRegistry;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет описатель значения свойства «Число».
    /// </summary>
    public class DoublePropertyValueData : PropertyValueData, IDoublePropertyValueData
    {
        /// <summary>
        /// The same proxy passed to the base constructor, kept here with its concrete type so the
        /// number-specific members can be read.
        /// </summary>
        private readonly DoublePropertyValueProxy _proxy;
        private readonly IFullMdmRegistry _registry;

        public DoublePropertyValueData(DoublePropertyValueProxy proxy,
            bool needUseProxy,
            Int32 hash,
            Guid signature,
            IFullMdmRegistry registry)
            : base(proxy, needUseProxy, hash, signature)
        {
            _proxy = proxy;
            _registry = registry;
        }

        public double Value => _proxy.Value;

        public double MinValue => _proxy.MinValue;

        public double MaxValue => _proxy.MaxValue;

        public double LowerTolerance => _proxy.LowerTolerance;

        public double UpperTolerance => _proxy.UpperTolerance;

        /// <summary>
        /// Computed on each read from the proxy's current kind, so it follows any later change in
        /// the proxy.
        /// </summary>
        public DoublePropertyMode Mode => EnumConverter.ToDoublePropertyMode(_proxy.Kind);

        public IMeasureUnit MeasureUnit
        {
            get
            {
                // Nothing is cached: every read repeats the lookup by the proxy's current unit id
                // and asks the factory for a new wrapper.
                CoreObjectIdentifier measureUnitId = _proxy.MeasureUnitId;
                // Both casts are unchecked, so an InvalidCastException is thrown if the registry
                // or the returned object is not of the expected type.
                var measureUnit = (ModelMeasureUnit)((MeasureUnitGetter)_registry.PropertiesModelRegistry.MeasurementsModelRegistry).GetObject(measureUnitId);
                return _registry.Factory.CreateMeasureUnit(measureUnit);
            }
        }
    }
}
