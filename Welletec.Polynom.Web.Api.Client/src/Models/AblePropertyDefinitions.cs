/*
 * Sorts property definitions into one list per definition kind, eighteen in all, so mixed
 * IPropertyDefinitionBase items fed through Add can be read back grouped. Every list starts empty
 * rather than null, so Add never has to create one. Add keeps insertion order and makes no
 * duplicate check, unlike AblePropertyValues, which skips a repeated ObjectId.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определения свойств по типам
/// </summary>
public class AblePropertyDefinitions : IAblePropertyDefinitions
{
    /// <summary>
    /// Each list is created empty at construction; setting one to null through its setter makes a
    /// later Add of that kind throw.
    /// </summary>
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

    /// <summary>
    /// Adds the definition to the list of its type. A definition of no listed type (or null) is not added.
    /// </summary>
    public void Add(IPropertyDefinitionBase definition)
    {
        // Type-pattern cases are tested top to bottom and the first match wins, so a definition
        // implementing two of these interfaces lands only in the earlier list, and reordering
        // cases changes where such items go.
        switch (definition)
        {
            // Example: an IStringPropertyDefinition goes to StringProperties, and adding an equal
            // definition again grows the list by one more item.
            case IStringPropertyDefinition x:
                StringProperties.Add(x);
                break;
            case IDoublePropertyDefinition x:
                DoubleProperties.Add(x);
                break;
            case IBooleanPropertyDefinition x:
                BooleanProperties.Add(x);
                break;
            case IColorPropertyDefinition x:
                ColorProperties.Add(x);
                break;
            case IOpticPropertyDefinition x:
                OpticProperties.Add(x);
                break;
            case IDateTimePropertyDefinition x:
                DateTimeProperties.Add(x);
                break;
            case IImagePropertyDefinition x:
                ImageProperties.Add(x);
                break;
            case IRtfPropertyDefinition x:
                RtfProperties.Add(x);
                break;
            // This case precedes the IEnumBool, IEnumDouble, IEnumInt and IEnumString cases, so a
            // definition matching both this and one of them is stored here.
            case IEnumPropertyDefinition x:
                EnumProperties.Add(x);
                break;
            case ISetPropertyDefinition x:
                SetProperties.Add(x);
                break;
            case IIntegerPropertyDefinition x:
                IntegerProperties.Add(x);
                break;
            case IBinaryPropertyDefinition x:
                BinaryProperties.Add(x);
                break;
            case IGuidPropertyDefinition x:
                GuidProperties.Add(x);
                break;
            case IEnumBoolPropertyDefinition x:
                EnumBoolProperties.Add(x);
                break;
            case IEnumDoublePropertyDefinition x:
                EnumDoubleProperties.Add(x);
                break;
            case IEnumIntPropertyDefinition x:
                EnumIntProperties.Add(x);
                break;
            case IEnumStringPropertyDefinition x:
                EnumStringProperties.Add(x);
                break;
            case ITablePropertyDefinition x:
                TableProperties.Add(x);
                break;
        }
    }
}
