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
    /// Assigning Image values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class ImagePropertyDefinition
    {
        public IImagePropertyValue AssignImagePropertyValue(IPropertyValueOwner owner, IContract contract, byte[] value)
        {
            return AssignImagePropertyValue(owner, contract, CreateImagePropertyValueData(value));
        }

        public void AssignImagePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, byte[] value)
        {
            ((WideOperation)wideOperation).Add(() => AssignImagePropertyValue(owner, contract, value));
        }

        public IImagePropertyValue AssignImagePropertyValue(IPropertyValueOwner owner, IContract contract, IImagePropertyValueData data)
        {
            return (IImagePropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IImagePropertyValueData CreateImagePropertyValueData(byte[] value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IImagePropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.ImagePropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
