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
    /// Assigning String values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class StringPropertyDefinition
    {
        public IStringPropertyValue AssignStringPropertyValue(IPropertyValueOwner owner, IContract contract, string value)
        {
            return AssignStringPropertyValue(owner, contract, CreateStringPropertyValueData(value));
        }

        public void AssignStringPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value)
        {
            ((WideOperation)wideOperation).Add(() => AssignStringPropertyValue(owner, contract, value));
        }

        public IStringPropertyValue AssignStringPropertyValue(IPropertyValueOwner owner, IContract contract, IStringPropertyValueData data)
        {
            return (IStringPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IStringPropertyValueData CreateStringPropertyValueData(string value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IStringPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.StringPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
    }
}
