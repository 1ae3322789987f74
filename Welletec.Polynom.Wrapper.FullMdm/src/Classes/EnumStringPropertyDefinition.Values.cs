/*
 * Turns an item of a string enumeration into value data and assigns that data to an owner under a
 * contract. The item overload builds data from the item and hands it to the data overload, which
 * casts what the base AssignPropertyValue returns. The wide-operation overload only queues the
 * item overload on the WideOperation, so nothing is assigned until that operation runs its queue.
 * The three API conversions carry the server-realization option and throw NotImplementedException
 * in this body.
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
    internal partial class EnumStringPropertyDefinition
    {
        public IEnumStringPropertyValue AssignEnumStringPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumStringItem value)
        {
            return AssignEnumStringPropertyValue(owner, contract, CreateEnumStringPropertyValueData(value));
        }

        /// <summary>
        /// The cast expects the concrete WideOperation, so any other IWideOperation throws
        /// InvalidCastException here; the lambda captures owner, contract and value as they are at
        /// queueing time.
        /// </summary>
        public void AssignEnumStringPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumStringItem value)
        {
            ((WideOperation)wideOperation).Add(() => AssignEnumStringPropertyValue(owner, contract, value));
        }

        public IEnumStringPropertyValue AssignEnumStringPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumStringPropertyValueData data)
        {
            return (IEnumStringPropertyValue)AssignPropertyValue(owner, contract, data);
        }

        /// <summary>
        /// The value is matched with object.Equals and the description with ordinal, case-sensitive
        /// ==, and the first matching item wins. For example, ("a", "first") picks the first item
        /// whose Value equals "a" and whose Description is exactly "first"; a refused pair puts
        /// both in the ArgumentException message.
        /// </summary>
        public IEnumStringPropertyValueData CreateEnumStringPropertyValueData(string value, string description)
        {
            // Only an item of this definition can be a value; a pair that names none is refused.
            var item = WrapperEnumStringPropertyDefinition.Items.FirstOrDefault(candidate => Equals(candidate.Value, value) && candidate.Description == description)
                ?? throw new ArgumentException($"{value} ({description})", nameof(value));
            // The definition's item is cast to the common string item type, and an item of another
            // kind throws InvalidCastException.
            var proxy = new Meta.EnumPropertyValueStringProxy((Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem)item, Registry.PropertiesModelRegistry.CommonModelRegistry, null);
            // Made the same way as the Guid, Image, Integer and Optic data, with the proxy, true,
            // hash 0 and an empty signature.
            return (IEnumStringPropertyValueData)Registry.Factory.CreatePropertyValueData(proxy, true, 0, Guid.Empty);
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
