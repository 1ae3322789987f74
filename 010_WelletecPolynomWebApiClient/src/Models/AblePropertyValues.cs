using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Значения свойств по типам
/// </summary>
public class AblePropertyValues : IAblePropertyValues
{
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
}
