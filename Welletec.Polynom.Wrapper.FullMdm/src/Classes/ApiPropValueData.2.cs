/*
 * Immutable holder pairing a property type and a value hash with the raw value object, set once in
 * the constructor.
 */
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public class ApiPropValueData {
    public ApiPropValueData(PropertyType propertyType, ValueHash hash, object valueData) {
        PropertyType = propertyType;
        ValueData = valueData;
        Hash    = hash;
    }

    public PropertyType PropertyType { get; }

    public object ValueData { get; }

    public ValueHash Hash { get; }
}
