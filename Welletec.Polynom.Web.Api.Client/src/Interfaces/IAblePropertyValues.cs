/*
 * Holds property values sorted into one list per property type, and Add puts a value into the list
 * of its type. As with the definitions, the eighteen lists cover PropertyType Double (1) to Table
 * (18). A search request carries its values in this shape, and each of its search properties
 * points to one of them by ObjectId.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Значения свойств по типам
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AblePropertyValues))]
public interface IAblePropertyValues
{
    /// <summary>
    /// Each list is wrapped in Optional&lt;&gt;, unlike the plain lists of the definitions.
    /// </summary>
    Optional<List<IStringPropertyValue>> StringProperties { get; set; }
    Optional<List<IDoublePropertyValue>> DoubleProperties { get; set; }
    Optional<List<IBooleanPropertyValue>> BooleanProperties { get; set; }
    Optional<List<IColorPropertyValue>> ColorProperties { get; set; }
    Optional<List<IOpticPropertyValue>> OpticProperties { get; set; }
    Optional<List<IDateTimePropertyValue>> DateTimeProperties { get; set; }
    Optional<List<IImagePropertyValue>> ImageProperties { get; set; }
    Optional<List<IRtfPropertyValue>> RtfProperties { get; set; }
    Optional<List<IEnumPropertyValue>> EnumProperties { get; set; }
    Optional<List<ISetPropertyValue>> SetProperties { get; set; }
    Optional<List<IIntegerPropertyValue>> IntegerProperties { get; set; }
    Optional<List<IBinaryPropertyValue>> BinaryProperties { get; set; }
    Optional<List<IGuidPropertyValue>> GuidProperties { get; set; }
    Optional<List<IEnumBoolPropertyValue>> EnumBoolProperties { get; set; }
    Optional<List<IEnumDoublePropertyValue>> EnumDoubleProperties { get; set; }
    Optional<List<IEnumIntPropertyValue>> EnumIntProperties { get; set; }
    Optional<List<IEnumStringPropertyValue>> EnumStringProperties { get; set; }
    /// <summary>
    /// Table is the last type with a list, so Number, Reference and Nested values have no list
    /// here.
    /// </summary>
    Optional<List<ITablePropertyValue>> TableProperties { get; set; }

    /// <summary>
    /// Добавляет значение в список его типа
    /// </summary>
    void Add(IPropertyValue value);
}
