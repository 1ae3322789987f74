/*
 * Holds property definitions sorted into one list per property type, and Add puts a definition
 * into the list of its type. There are eighteen lists, one for each PropertyType from Double (1)
 * to Table (18); Null, Number, Reference and Nested have none. The JSON attributes let the
 * interface be read as AblePropertyDefinitions.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Определения свойств по типам
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AblePropertyDefinitions))]
public interface IAblePropertyDefinitions
{
    /// <summary>
    /// The lists don't follow PropertyType order: String (2) comes before Double (1) here.
    /// </summary>
    List<IStringPropertyDefinition> StringProperties { get; set; }
    List<IDoublePropertyDefinition> DoubleProperties { get; set; }
    List<IBooleanPropertyDefinition> BooleanProperties { get; set; }
    List<IColorPropertyDefinition> ColorProperties { get; set; }
    List<IOpticPropertyDefinition> OpticProperties { get; set; }
    List<IDateTimePropertyDefinition> DateTimeProperties { get; set; }
    List<IImagePropertyDefinition> ImageProperties { get; set; }
    List<IRtfPropertyDefinition> RtfProperties { get; set; }
    List<IEnumPropertyDefinition> EnumProperties { get; set; }
    List<ISetPropertyDefinition> SetProperties { get; set; }
    List<IIntegerPropertyDefinition> IntegerProperties { get; set; }
    List<IBinaryPropertyDefinition> BinaryProperties { get; set; }
    List<IGuidPropertyDefinition> GuidProperties { get; set; }
    List<IEnumBoolPropertyDefinition> EnumBoolProperties { get; set; }
    List<IEnumDoublePropertyDefinition> EnumDoubleProperties { get; set; }
    List<IEnumIntPropertyDefinition> EnumIntProperties { get; set; }
    List<IEnumStringPropertyDefinition> EnumStringProperties { get; set; }
    /// <summary>
    /// Table is the last type with a list; later PropertyType values have no list here.
    /// </summary>
    List<ITablePropertyDefinition> TableProperties { get; set; }

    /// <summary>
    /// Добавляет определение в список его типа
    /// </summary>
    void Add(IPropertyDefinitionBase definition);
}
