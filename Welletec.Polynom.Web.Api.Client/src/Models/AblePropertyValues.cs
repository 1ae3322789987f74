/*
 * Groups property values into eighteen Optional lists, one per value kind. Unlike the definitions
 * holder, nothing creates a list until Add first needs it, so an untouched kind holds no list at
 * all. Add picks the list by the value's runtime type and hands it to Append, which makes the list
 * on first use, drops a value whose ObjectId is already present and returns the list to be stored
 * back.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Значения свойств по типам
/// </summary>
public class AblePropertyValues : IAblePropertyValues
{
    /// <summary>
    /// No initializer: each kind stays at the Optional default until Add stores a list into it or a
    /// caller assigns one.
    /// </summary>
    public Optional<List<IStringPropertyValue>> StringProperties { get; set; }
    public Optional<List<IDoublePropertyValue>> DoubleProperties { get; set; }
    public Optional<List<IBooleanPropertyValue>> BooleanProperties { get; set; }
    public Optional<List<IColorPropertyValue>> ColorProperties { get; set; }
    public Optional<List<IOpticPropertyValue>> OpticProperties { get; set; }
    public Optional<List<IDateTimePropertyValue>> DateTimeProperties { get; set; }
    public Optional<List<IImagePropertyValue>> ImageProperties { get; set; }
    public Optional<List<IRtfPropertyValue>> RtfProperties { get; set; }
    public Optional<List<IEnumPropertyValue>> EnumProperties { get; set; }
    public Optional<List<ISetPropertyValue>> SetProperties { get; set; }
    public Optional<List<IIntegerPropertyValue>> IntegerProperties { get; set; }
    public Optional<List<IBinaryPropertyValue>> BinaryProperties { get; set; }
    public Optional<List<IGuidPropertyValue>> GuidProperties { get; set; }
    public Optional<List<IEnumBoolPropertyValue>> EnumBoolProperties { get; set; }
    public Optional<List<IEnumDoublePropertyValue>> EnumDoubleProperties { get; set; }
    public Optional<List<IEnumIntPropertyValue>> EnumIntProperties { get; set; }
    public Optional<List<IEnumStringPropertyValue>> EnumStringProperties { get; set; }
    public Optional<List<ITablePropertyValue>> TableProperties { get; set; }

    /// <summary>
    /// Adds the value to the list of its type, once: a value of an objectId already there is not added again. A value of no listed type (or null) is not added.
    /// </summary>
    public void Add(IPropertyValue value)
    {
        // As with definitions, the first matching case wins; each branch assigns Append's result
        // back because Append may have built a new list.
        switch (value)
        {
            // Example: adding string values with ids a, b, then a again leaves StringProperties
            // with two items, a then b.
            case IStringPropertyValue x:
                StringProperties = Append(StringProperties, x);
                break;
            case IDoublePropertyValue x:
                DoubleProperties = Append(DoubleProperties, x);
                break;
            case IBooleanPropertyValue x:
                BooleanProperties = Append(BooleanProperties, x);
                break;
            case IColorPropertyValue x:
                ColorProperties = Append(ColorProperties, x);
                break;
            case IOpticPropertyValue x:
                OpticProperties = Append(OpticProperties, x);
                break;
            case IDateTimePropertyValue x:
                DateTimeProperties = Append(DateTimeProperties, x);
                break;
            case IImagePropertyValue x:
                ImageProperties = Append(ImageProperties, x);
                break;
            case IRtfPropertyValue x:
                RtfProperties = Append(RtfProperties, x);
                break;
            // Precedes the four IEnum…PropertyValue cases, so a value also matching one of them is
            // stored here.
            case IEnumPropertyValue x:
                EnumProperties = Append(EnumProperties, x);
                break;
            case ISetPropertyValue x:
                SetProperties = Append(SetProperties, x);
                break;
            case IIntegerPropertyValue x:
                IntegerProperties = Append(IntegerProperties, x);
                break;
            case IBinaryPropertyValue x:
                BinaryProperties = Append(BinaryProperties, x);
                break;
            case IGuidPropertyValue x:
                GuidProperties = Append(GuidProperties, x);
                break;
            case IEnumBoolPropertyValue x:
                EnumBoolProperties = Append(EnumBoolProperties, x);
                break;
            case IEnumDoublePropertyValue x:
                EnumDoubleProperties = Append(EnumDoubleProperties, x);
                break;
            case IEnumIntPropertyValue x:
                EnumIntProperties = Append(EnumIntProperties, x);
                break;
            case IEnumStringPropertyValue x:
                EnumStringProperties = Append(EnumStringProperties, x);
                break;
            case ITablePropertyValue x:
                TableProperties = Append(TableProperties, x);
                break;
        }
    }

    /// <summary>
    /// Uses the existing list when the Optional has a value, otherwise a new one; returning the
    /// List converts it back to Optional implicitly. The duplicate check scans the whole list, so n
    /// additions of one kind take on the order of n squared comparisons.
    /// </summary>
    private static Optional<List<T>> Append<T>(Optional<List<T>> list, T value) where T : IPropertyValue
    {
        var items = list.HasValue ? list.Value : new List<T>();
        // Comparison is by ObjectId with ==: the first value for an id is kept and later ones are
        // dropped, not merged or replaced.
        if (!items.Any(item => item.ObjectId == value.ObjectId))
            items.Add(value);
        return items;
    }
}
