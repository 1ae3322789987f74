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
    /// Assigning DateTime values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class DateTimePropertyDefinition
    {
        public IDateTimePropertyValue AssignDateTimePropertyValue(IPropertyValueOwner owner, IContract contract, DateTime value, bool useTime = false)
        {
            return AssignDateTimePropertyValue(owner, contract, CreateDateTimePropertyValueData(value, useTime));
        }

        public void AssignDateTimePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, DateTime value, bool useTime = false)
        {
            ((WideOperation)wideOperation).Add(() => AssignDateTimePropertyValue(owner, contract, value, useTime));
        }

        public IDateTimePropertyValue AssignDateTimePropertyValue(IPropertyValueOwner owner, IContract contract, IDateTimePropertyValueData data)
        {
            return (IDateTimePropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IDateTimePropertyValueData CreateDateTimePropertyValueData(DateTime value, bool useTime = false)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IDateTimePropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.DateTimePropertyValueProxy(value, useTime, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
