using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определения свойств по типам
/// </summary>
public class AblePropertyDefinitions : IAblePropertyDefinitions
{
    public List<IStringPropertyDefinition> StringProperties { get; set; } = new();
    public List<IDoublePropertyDefinition> DoubleProperties { get; set; } = new();
    public List<IBooleanPropertyDefinition> BooleanProperties { get; set; } = new();
    public List<IColorPropertyDefinition> ColorProperties { get; set; } = new();
    public List<IOpticPropertyDefinition> OpticProperties { get; set; } = new();
    public List<IDateTimePropertyDefinition> DateTimeProperties { get; set; } = new();
    public List<IImagePropertyDefinition> ImageProperties { get; set; } = new();
    public List<IRtfPropertyDefinition> RtfProperties { get; set; } = new();
    public List<IEnumPropertyDefinition> EnumProperties { get; set; } = new();
    public List<ISetPropertyDefinition> SetProperties { get; set; } = new();
    public List<IIntegerPropertyDefinition> IntegerProperties { get; set; } = new();
    public List<IBinaryPropertyDefinition> BinaryProperties { get; set; } = new();
    public List<IGuidPropertyDefinition> GuidProperties { get; set; } = new();
    public List<IEnumBoolPropertyDefinition> EnumBoolProperties { get; set; } = new();
    public List<IEnumDoublePropertyDefinition> EnumDoubleProperties { get; set; } = new();
    public List<IEnumIntPropertyDefinition> EnumIntProperties { get; set; } = new();
    public List<IEnumStringPropertyDefinition> EnumStringProperties { get; set; } = new();
    public List<ITablePropertyDefinition> TableProperties { get; set; } = new();
}
