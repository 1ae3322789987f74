/*
 * Turns six optical numbers into value data and assigns that data to an owner under a contract.
 * The number overload builds data through CreateOpticPropertyValueData and passes it to the data
 * overload, which casts what the base AssignPropertyValue returns. The wide-operation overload
 * queues the number overload on the WideOperation, so the value is assigned only when that
 * operation runs its queue. The API conversions carry the server-realization option and throw
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Meta = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Assigning Optic values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class OpticPropertyDefinition
    {
        /// <summary>
        /// No range is checked here; the six numbers go unchanged into the proxy.
        /// </summary>
        public IOpticPropertyValue AssignOpticPropertyValue(IPropertyValueOwner owner, IContract contract, double ambient, double diffuse, double emission, double shininess, double specularity, double transparency)
        {
            return AssignOpticPropertyValue(owner, contract, CreateOpticPropertyValueData(ambient, diffuse, emission, shininess, specularity, transparency));
        }

        /// <summary>
        /// The cast expects the concrete WideOperation, and any other IWideOperation throws
        /// InvalidCastException. All six numbers are captured by the lambda at queueing time.
        /// </summary>
        public void AssignOpticPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, double ambient, double diffuse, double emission, double shininess, double specularity, double transparency)
        {
            ((WideOperation)wideOperation).Add(() => AssignOpticPropertyValue(owner, contract, ambient, diffuse, emission, shininess, specularity, transparency));
        }

        public IOpticPropertyValue AssignOpticPropertyValue(IPropertyValueOwner owner, IContract contract, IOpticPropertyValueData data)
        {
            return (IOpticPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// The proxy takes the numbers in the order ambient, diffuse, transparency, specularity,
        /// shininess, emission, which is not this method's order. Called with (0.1, 0.2, 0.3, 0.4,
        /// 0.5, 0.6), this method gives the proxy (0.1, 0.2, 0.6, 0.5, 0.4, 0.3) by position.
        /// </summary>
        public IOpticPropertyValueData CreateOpticPropertyValueData(double ambient, double diffuse, double emission, double shininess, double specularity, double transparency)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IOpticPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.OpticalPropertyValueProxy(ambient, diffuse, transparency, specularity, shininess, emission, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
        }

        /// <summary>
        /// A call that reaches this body fails with NotImplementedException.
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
