/*
 * Builds the property-definitions sheet, one row per definition passed to AddPropertyDef, with
 * name, code, type label, measure entity, value list, plain-text description and folder path. The
 * Table is keyed by the code column. While a row is built, some definitions also feed other
 * constructors reached through the shared TableConstructorsManager. Double definitions register
 * their measure entity, and table definitions pass their columns on. Every cell goes through
 * CommonFunctions.FillCollection, so that helper must exist on the manager before the first row is
 * added.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

using Api = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

public class PropertyDefinitionsTableConstructor : ITableConstructor
{
    /// <summary>
    /// Only stores the manager and creates the empty Table, so CommonFunctions need not exist yet
    /// at construction time.
    /// </summary>
    public PropertyDefinitionsTableConstructor(TableConstructorsManager tableConstructorsManager)
    {
        TableConstructorsManager = tableConstructorsManager;
        var headers = GetHeaders();
        Table = new Table(headers, Const.PROPERTIES, Const.CODE);
    }

    public TableConstructorsManager TableConstructorsManager { get; }
    public Table Table { get; set; }

    /// <summary>
    /// The type checks below are separate ifs, not else-ifs, so a definition that implements
    /// several of these interfaces runs through every matching branch.
    /// </summary>
    private void AddRow(Api.IPropertyDefinition propertyDefinition)
    {
        List<KeyValuePair<string, string>> values = new ();
        FillCollection(values, Const.NAME, propertyDefinition.Name);
        FillCollection(values, Const.CODE, propertyDefinition.Code);
        FillCollection(values, Const.TYPE, PropertyDefTypeToString(propertyDefinition));
            
        if (propertyDefinition is Api.IDoublePropertyDefinition doublePropertyDef)
        {
            // The entity's code goes into this row, and the entity object itself is handed to
            // MeasureEntityTableConstructor so its own sheet also gets the row.
            FillCollection(values, Const.MEASUREENTITY, doublePropertyDef.MeasureEntity.Code);
            TableConstructorsManager.MeasureEntityTableConstructor.AddMeasureEntity(doublePropertyDef.MeasureEntity);
        }
        if (propertyDefinition is Api.ISimpleRowPropertyDefinition rowPropertyDef)
        {
            FillCollection(values, Const.LOV, PropertyDefRowToString(rowPropertyDef));
        }
        if (propertyDefinition is Api.IEnumWithDescriptionPropertyDefinition enumPropertyDef)
        {
            FillCollection(values, Const.LOV, PropertyDefEnumToString(enumPropertyDef));
        }
        if (propertyDefinition is Api.ITablePropertyDefinition tablePropertyDef)
        {
            // Table definitions put no extra cell in this row; their column definitions are
            // written as rows of the properties-table-columns sheet instead.
            TableConstructorsManager.PropertiesTableColumnsTableConstructor.AddRows(tablePropertyDef.Columns);
        }
        FillCollection(values, Const.DESCRIPTION, propertyDefinition.Description.ToPlainText());
        FillCollection(values, Const.FOLDER, GetPath(propertyDefinition));
       
        // The row is built as header/value pairs, so the order of the FillCollection calls above
        // does not have to match the header order.
        Table.AddRow(values, "");
    }

    /// <summary>
    /// Writes one line per item as value, Const.Separator, description, with Environment.NewLine
    /// between lines but none after the last. For example, int items 1/"low" and 2/"high" give "1"
    /// + Separator + "low", a newline, then "2" + Separator + "high". An item matching none of the
    /// four cases adds no text but still gets its newline. An empty item list returns an empty
    /// string.
    /// </summary>
    private string PropertyDefEnumToString(Api.IEnumWithDescriptionPropertyDefinition enumPropertyDefinition)
    {
        string str = string.Empty;
        // The cast throws InvalidCastException if Items does not implement IReadOnlyCollection;
        // ElementAt is then called once per index.
        int count = ((IReadOnlyCollection<Api.IEnumWithDescriptionItem>)enumPropertyDefinition.Items).Count;
        for (int i = 0; i < count; i++)
        {
            switch (enumPropertyDefinition.Items.ElementAt(i))
            {
                case Api.IEnumBoolItem boolean:
                    str += boolean.Value + Const.Separator + boolean.Description;
                    break;
                case Api.IEnumDoubleItem dbl:
                    str += dbl.Value + Const.Separator + dbl.Description;
                    break;
                case Api.IEnumStringItem st:
                    str += st.Value + Const.Separator + st.Description;
                    break;
                case Api.IEnumIntItem integer:
                    str += integer.Value + Const.Separator + integer.Description;
                    break;
            }
            if (i != count - 1)
                str += System.Environment.NewLine;
        }
        return str;
    }

    /// <summary>
    /// Walks from the owner group up through ParentGroup and prepends each name, so the path reads
    /// from root to owner. For example, root "A", child "B" and owner "C" give "A/B/C". OwnerGroup
    /// must not be null, because its Name is read before the loop.
    /// </summary>
    private string GetPath(Api.IPropertyDefinition propertyDefinition)
    {
        Api.IPropDefGroup ownerGroup = propertyDefinition.OwnerGroup;
        string path = ownerGroup.Name;
        ownerGroup = ownerGroup.ParentGroup;
        while (ownerGroup != null)
        {
            path = ownerGroup.Name + "/" + path;
            ownerGroup = ownerGroup.ParentGroup;
        }
        return path;
    }
    
    /// <summary>
    /// Joins item values with Environment.NewLine and adds no trailing newline. For example, values
    /// "x" and "y" give "x", a newline, then "y". The Count cast is repeated on every iteration and
    /// throws if Items does not implement IReadOnlyCollection.
    /// </summary>
    private string PropertyDefRowToString(Api.ISimpleRowPropertyDefinition rowPropertyDefinition)
    {
        string str = string.Empty;
        for (int i = 0; i < ((IReadOnlyCollection<Api.ISimpleRowPropertyDefinitionItem>)rowPropertyDefinition.Items).Count; i++)
        {
            str += rowPropertyDefinition.Items.ElementAt(i).Value;
            if (i != ((IReadOnlyCollection<Api.ISimpleRowPropertyDefinitionItem>)rowPropertyDefinition.Items).Count - 1)
                str += System.Environment.NewLine;
        }
        return str;
    }

    /// <summary>
    /// The switch takes the first matching case in source order, so a definition implementing
    /// several of these interfaces gets the earliest label. Any other definition gets an empty
    /// string.
    /// </summary>
    private string PropertyDefTypeToString(Api.IPropertyDefinition propertyDefinition)
    {
        switch (propertyDefinition)
        {
            case Api.IDoublePropertyDefinition:
                return "double";
            case Api.IStringPropertyDefinition:
                return "string";
            case Api.IBooleanPropertyDefinition:
                return "boolean";
            case Api.IColorPropertyDefinition:
                return "color";
            case Api.IOpticPropertyDefinition:
                return"optics";
            case Api.IDateTimePropertyDefinition:
                return "datetime";
            case Api.IImagePropertyDefinition:
                return "image";
            case Api.IRtfPropertyDefinition:
                return "rtf";
            case Api.IEnumPropertyDefinition:
                return "enum";
            case Api.ISetPropertyDefinition:
                return "set";
            case Api.IIntegerPropertyDefinition:
                return "int";
            case Api.IBinaryPropertyDefinition:
                return "binary";
            case Api.IGuidPropertyDefinition:
                return "guid";
            case Api.IEnumBoolPropertyDefinition:
                return "enum boolean";
            case Api.IEnumDoublePropertyDefinition:
                return "enum double";
            case Api.IEnumIntPropertyDefinition:
                return "enum int";
            case Api.IEnumStringPropertyDefinition:
                return "enum string";
            case Api.ITablePropertyDefinition:
                return "table";
            default:
                return string.Empty;
        }
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string? value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }
    
    /// <summary>
    /// Sets the sheet's column order. The cells added in AddRow are matched to these headers by
    /// name.
    /// </summary>
    public List<string> GetHeaders()
    {
        return
        [
            Const.NAME,
            Const.CODE,
            Const.TYPE,
            Const.MEASUREENTITY,
            Const.LOV,
            Const.DESCRIPTION,
            Const.FOLDER
        ];
    }
    
    /// <summary>
    /// This is the only non-private way in. No Table.Contains check is made here, unlike the
    /// restrictive-lists constructor.
    /// </summary>
    internal void AddPropertyDef(Api.IPropertyDefinition definition)
    {
        AddRow(definition);
    }
}
