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
    /// Assigning Binary values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class BinaryPropertyDefinition
    {
        public IBinaryPropertyValue AssignBinaryPropertyValue(IPropertyValueOwner owner, IContract contract, byte[] value)
        {
            return AssignBinaryPropertyValue(owner, contract, CreateBinaryPropertyValueData(value));
        }

        public void AssignBinaryPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, byte[] value)
        {
            ((WideOperation)wideOperation).Add(() => AssignBinaryPropertyValue(owner, contract, value));
        }

        public IBinaryPropertyValue AssignBinaryPropertyValue(IPropertyValueOwner owner, IContract contract, IBinaryPropertyValueData data)
        {
            return (IBinaryPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IBinaryPropertyValueData CreateBinaryPropertyValueData(byte[] value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IBinaryPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.BinaryPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
