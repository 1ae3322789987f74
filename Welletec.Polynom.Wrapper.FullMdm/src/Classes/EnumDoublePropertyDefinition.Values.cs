/*
 * Assigns values of a double enumeration with descriptions. A number and description are resolved
 * to one of the definition's wrapped items, wrapped in an engine proxy and turned into value data
 * by the factory; item and data overloads end in the base AssignPropertyValue, and the
 * IWideOperation overload queues the assignment as a closure.
 */
using System;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Meta = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Assigning values of the enumeration: a value is one of the items of the definition, found
    /// by its value and description.
    /// </summary>
    internal partial class EnumDoublePropertyDefinition
    {
        /// <summary>
        /// The item is first turned into value data by CreateEnumDoublePropertyValueData, then
        /// assigned through the data overload below.
        /// </summary>
        public IEnumDoublePropertyValue AssignEnumDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IEnumDoubleItem value)
        {
            return AssignEnumDoublePropertyValue(owner, contract, CreateEnumDoublePropertyValueData(value));
        }

        /// <summary>
        /// The cast requires the concrete WideOperation; the item is captured and assigned only
        /// when the closure runs.
        /// </summary>
        public void AssignEnumDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumDoubleItem value)
        {
            ((WideOperation)wideOperation).Add(() => AssignEnumDoublePropertyValue(owner, contract, value));
        }

        public IEnumDoublePropertyValue AssignEnumDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IEnumDoublePropertyValueData data)
        {
            return (IEnumDoublePropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// Items are searched in order and the first with an equal value and an identical
        /// description wins; values are compared with Equals, without tolerance, and descriptions
        /// with ==, so a description that differs only in case matches nothing and throws.
        /// </summary>
        public IEnumDoublePropertyValueData CreateEnumDoublePropertyValueData(double value, string description)
        {
            // Only an item of this definition can be a value; a pair that names none is refused.
            var item = WrapperEnumDoublePropertyDefinition.Items.FirstOrDefault(candidate => Equals(candidate.Value, value) && candidate.Description == description)
                ?? throw new ArgumentException($"{value} ({description})", nameof(value));
            // The wrapped item is cast to the common IEnumDoubleItem, which throws
            // InvalidCastException if it does not implement that interface.
            var proxy = new Meta.EnumPropertyValueDoubleProxy((Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem)item, Registry.PropertiesModelRegistry.CommonModelRegistry, null);
            return (IEnumDoublePropertyValueData)Registry.Factory.CreatePropertyValueData(proxy, true, 0, Guid.Empty);
        }

        /// <summary>
        /// Like the two below, only throws NotImplementedException in this class under
        /// UseServerRealization.
        /// </summary>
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
