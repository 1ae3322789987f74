/*
 * Request-side form of property values: the same eighteen kinds as AblePropertyValues, each an
 * Optional list of the matching request contract. It has no Add and no duplicate check, so callers
 * fill the lists themselves and repeated object ids pass through unchanged.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные значений свойств по типам для запроса
/// </summary>
public class AblePropertyValuesRequest : IAblePropertyValuesRequest
{
    /// <summary>
    /// No initializer, so a kind stays at the Optional default until a caller assigns a list; the
    /// member names match AblePropertyValues one for one.
    /// </summary>
    public Optional<List<IStringPropertyValueRequest>> StringProperties { get; set; }
    public Optional<List<IDoublePropertyValueRequest>> DoubleProperties { get; set; }
    public Optional<List<IBooleanPropertyValueRequest>> BooleanProperties { get; set; }
    public Optional<List<IColorPropertyValueRequest>> ColorProperties { get; set; }
    public Optional<List<IOpticPropertyValueRequest>> OpticProperties { get; set; }
    public Optional<List<IDateTimePropertyValueRequest>> DateTimeProperties { get; set; }
    public Optional<List<IImagePropertyValueRequest>> ImageProperties { get; set; }
    public Optional<List<IRtfPropertyValueRequest>> RtfProperties { get; set; }
    public Optional<List<IEnumPropertyValueRequest>> EnumProperties { get; set; }
    public Optional<List<ISetPropertyValueRequest>> SetProperties { get; set; }
    public Optional<List<IIntegerPropertyValueRequest>> IntegerProperties { get; set; }
    public Optional<List<IBinaryPropertyValueRequest>> BinaryProperties { get; set; }
    public Optional<List<IGuidPropertyValueRequest>> GuidProperties { get; set; }
    public Optional<List<IEnumBoolPropertyValueRequest>> EnumBoolProperties { get; set; }
    public Optional<List<IEnumDoublePropertyValueRequest>> EnumDoubleProperties { get; set; }
    public Optional<List<IEnumIntPropertyValueRequest>> EnumIntProperties { get; set; }
    public Optional<List<IEnumStringPropertyValueRequest>> EnumStringProperties { get; set; }
    public Optional<List<ITablePropertyValueRequest>> TableProperties { get; set; }
}
