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
    /// Assigning Rtf values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class RtfPropertyDefinition
    {
        public IRtfPropertyValue AssignRtfPropertyValue(IPropertyValueOwner owner, IContract contract, string value)
        {
            return AssignRtfPropertyValue(owner, contract, CreateRtfPropertyValueData(value));
        }

        public void AssignRtfPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value)
        {
            ((WideOperation)wideOperation).Add(() => AssignRtfPropertyValue(owner, contract, value));
        }

        public IRtfPropertyValue AssignRtfPropertyValue(IPropertyValueOwner owner, IContract contract, IRtfPropertyValueData data)
        {
            return (IRtfPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IRtfPropertyValueData CreateRtfPropertyValueData(string value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IRtfPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.RtfPropertyValueProxy(value, null, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
        }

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
