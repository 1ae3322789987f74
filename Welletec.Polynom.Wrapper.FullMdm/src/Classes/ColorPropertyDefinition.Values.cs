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
    /// Assigning Color values: a value is made into value data through a proxy of the engine, and
    /// the data is assigned through the property definition.
    /// </summary>
    internal partial class ColorPropertyDefinition
    {
        public IColorPropertyValue AssignColorPropertyValue(IPropertyValueOwner owner, IContract contract, System.Drawing.Color value)
        {
            return AssignColorPropertyValue(owner, contract, CreateColorPropertyValueData(value));
        }

        public void AssignColorPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, System.Drawing.Color value)
        {
            ((WideOperation)wideOperation).Add(() => AssignColorPropertyValue(owner, contract, value));
        }

        public IColorPropertyValue AssignColorPropertyValue(IPropertyValueOwner owner, IContract contract, IColorPropertyValueData data)
        {
            return (IColorPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        public IColorPropertyValueData CreateColorPropertyValueData(System.Drawing.Color value)
        {
            // The data carries the proxy itself, so the value is assigned from the proxy and no
            // stored value is looked up by hash.
            return (IColorPropertyValueData)Registry.Factory.CreatePropertyValueData(new Meta.ColorPropertyValueProxy(value, Registry.PropertiesModelRegistry.CommonModelRegistry, null), true, 0, Guid.Empty);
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
