/*
 * Describes a payload that carries property values grouped by value kind. It is meant to sit
 * inside other requests: the assortment creation request holds it as PropertyValues. It does not
 * extend IWebApiRequest, so it is a nested part and not a request of its own. The JSON attributes
 * make a value typed as this interface serialize with the members of AblePropertyValuesRequest. An
 * implementation that is not registered falls back to the interface's own members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Данные значений свойств по типам для запроса
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AblePropertyValuesRequest))]
public interface IAblePropertyValuesRequest
{
    /// <summary>
    /// There is one list per value kind. Each list is wrapped in Optional instead of being a bare
    /// list, so the wrapper carries whether a kind is set at all.
    /// </summary>
    Optional<List<IStringPropertyValueRequest>> StringProperties { get; set; }
    Optional<List<IDoublePropertyValueRequest>> DoubleProperties { get; set; }
    Optional<List<IBooleanPropertyValueRequest>> BooleanProperties { get; set; }
    Optional<List<IColorPropertyValueRequest>> ColorProperties { get; set; }
    Optional<List<IOpticPropertyValueRequest>> OpticProperties { get; set; }
    Optional<List<IDateTimePropertyValueRequest>> DateTimeProperties { get; set; }
    Optional<List<IImagePropertyValueRequest>> ImageProperties { get; set; }
    Optional<List<IRtfPropertyValueRequest>> RtfProperties { get; set; }
    Optional<List<IEnumPropertyValueRequest>> EnumProperties { get; set; }
    Optional<List<ISetPropertyValueRequest>> SetProperties { get; set; }
    Optional<List<IIntegerPropertyValueRequest>> IntegerProperties { get; set; }
    Optional<List<IBinaryPropertyValueRequest>> BinaryProperties { get; set; }
    Optional<List<IGuidPropertyValueRequest>> GuidProperties { get; set; }
    Optional<List<IEnumBoolPropertyValueRequest>> EnumBoolProperties { get; set; }
    Optional<List<IEnumDoublePropertyValueRequest>> EnumDoubleProperties { get; set; }
    Optional<List<IEnumIntPropertyValueRequest>> EnumIntProperties { get; set; }
    Optional<List<IEnumStringPropertyValueRequest>> EnumStringProperties { get; set; }
    /// <summary>
    /// Table values are carried next to the scalar kinds in the same way.
    /// </summary>
    Optional<List<ITablePropertyValueRequest>> TableProperties { get; set; }
}
