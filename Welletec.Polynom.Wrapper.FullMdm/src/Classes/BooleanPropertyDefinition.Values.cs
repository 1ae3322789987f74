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
    /// Assigning Boolean values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class BooleanPropertyDefinition
    {
        public IBooleanPropertyValue AssignBooleanPropertyValue(IPropertyValueOwner owner, IContract contract, bool value)
        {
            return AssignBooleanPropertyValue(owner, contract, CreateBooleanPropertyValueData(value));
        }

        public void AssignBooleanPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, bool value)
        {
            ((WideOperation)wideOperation).Add(() => AssignBooleanPropertyValue(owner, contract, value));
        }

        public IBooleanPropertyValue AssignBooleanPropertyValue(IPropertyValueOwner owner, IContract contract, IBooleanPropertyValueData data)
        {
            return (IBooleanPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IBooleanPropertyValueData CreateBooleanPropertyValueData(bool value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IBooleanPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.BooleanPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
