/*
 * Assigns values of an integer enumeration with descriptions. A number and description are
 * resolved to one of the definition's wrapped items, wrapped in an engine proxy and turned into
 * value data by the factory; item and data overloads end in the base AssignPropertyValue, and the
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
    internal partial class EnumIntPropertyDefinition
    {
        public IEnumIntPropertyValue AssignEnumIntPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumIntItem value)
        {
            // The item is first turned into value data by CreateEnumIntPropertyValueData, then
            // assigned through the data overload below.
            return AssignEnumIntPropertyValue(owner, contract, CreateEnumIntPropertyValueData(value));
        }

        /// <summary>
        /// The cast requires the concrete WideOperation; the item is captured and assigned only
        /// when the closure runs.
        /// </summary>
        public void AssignEnumIntPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumIntItem value)
        {
            ((WideOperation)wideOperation).Add(() => AssignEnumIntPropertyValue(owner, contract, value));
        }

        public IEnumIntPropertyValue AssignEnumIntPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumIntPropertyValueData data)
        {
            return (IEnumIntPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// The first item in order with an equal value and an identical description wins: value 3
        /// with description Red finds nothing if the item's description is red, and the
        /// ArgumentException message then reads 3 (Red).
        /// </summary>
        public IEnumIntPropertyValueData CreateEnumIntPropertyValueData(int value, string description)
        {
            // Only an item of this definition can be a value; a pair that names none is refused.
            var item = WrapperEnumIntPropertyDefinition.Items.FirstOrDefault(candidate => Equals(candidate.Value, value) && candidate.Description == description)
                ?? throw new ArgumentException($"{value} ({description})", nameof(value));
            // The wrapped item is cast to the common IEnumIntItem, which throws
            // InvalidCastException if it does not implement that interface.
            var proxy = new Meta.EnumPropertyValueIntProxy((Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem)item, Registry.PropertiesModelRegistry.CommonModelRegistry, null);
            return (IEnumIntPropertyValueData)Registry.Factory.CreatePropertyValueData(proxy, true, 0, Guid.Empty);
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
