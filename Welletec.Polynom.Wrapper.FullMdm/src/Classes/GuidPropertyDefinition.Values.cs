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
    /// Assigning Guid values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class GuidPropertyDefinition
    {
        public IGuidPropertyValue AssignGuidPropertyValue(IPropertyValueOwner owner, IContract contract, Guid value)
        {
            return AssignGuidPropertyValue(owner, contract, CreateGuidPropertyValueData(value));
        }

        public void AssignGuidPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, Guid value)
        {
            ((WideOperation)wideOperation).Add(() => AssignGuidPropertyValue(owner, contract, value));
        }

        public IGuidPropertyValue AssignGuidPropertyValue(IPropertyValueOwner owner, IContract contract, IGuidPropertyValueData data)
        {
            return (IGuidPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IGuidPropertyValueData CreateGuidPropertyValueData(Guid value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IGuidPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.GuidPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
