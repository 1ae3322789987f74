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
    /// Assigning Set values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class SetPropertyDefinition
    {
        public ISetPropertyValue AssignSetPropertyValue(IPropertyValueOwner owner, IContract contract, ISet<string> value)
        {
            return AssignSetPropertyValue(owner, contract, CreateSetPropertyValueData(value));
        }

        public void AssignSetPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, ISet<string> value)
        {
            ((WideOperation)wideOperation).Add(() => AssignSetPropertyValue(owner, contract, value));
        }

        public ISetPropertyValue AssignSetPropertyValue(IPropertyValueOwner owner, IContract contract, ISetPropertyValueData data)
        {
            return (ISetPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public ISetPropertyValueData CreateSetPropertyValueData(ISet<string> value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (ISetPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.SetPropertyValueProxy(value.Select(item => new EnumItem(item)).ToList(), Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
