/*
 * Holds a property value as a read-only triple of property type, raw value data and its ValueHash,
 * all set once in the constructor.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common.Values;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class ApiPropValueData
    {
        public ApiPropValueData(PropertyType propertyType, ValueHash hash, object valueData)
        {
            PropertyType = propertyType;
            ValueData = valueData;
            Hash = hash;
        }

        public PropertyType PropertyType { get; }
        public object ValueData { get; }
        public ValueHash Hash { get; }
    }
}
