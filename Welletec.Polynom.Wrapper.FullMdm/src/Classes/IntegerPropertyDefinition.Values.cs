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
    /// Assigning Integer values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class IntegerPropertyDefinition
    {
        public IIntegerPropertyValue AssignIntegerPropertyValue(IPropertyValueOwner owner, IContract contract, int value)
        {
            return AssignIntegerPropertyValue(owner, contract, CreateIntegerPropertyValueData(value));
        }

        public void AssignIntegerPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, int value)
        {
            ((WideOperation)wideOperation).Add(() => AssignIntegerPropertyValue(owner, contract, value));
        }

        public IIntegerPropertyValue AssignIntegerPropertyValue(IPropertyValueOwner owner, IContract contract, IIntegerPropertyValueData data)
        {
            return (IIntegerPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IIntegerPropertyValueData CreateIntegerPropertyValueData(int value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IIntegerPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.IntegerPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
