/*
 * Builds the compatibility table from link definitions: each link definition is written at most
 * once, and only when it has a compatibility direction or comparing conditions. Direction becomes
 * two 0/1 flag cells. Each comparing condition adds its code, name, operation, options and
 * mandatory flag, plus the codes or Ids of the properties it compares on each side. Writing those
 * property lists also registers the referenced property definitions and concepts with the
 * manager's other constructors.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

public class CompatibilityTableConstructor : ITableConstructor
{
    /// <summary>
    /// Link definitions already written, so repeat calls from different elements add no second
    /// entry; the lookup is a linear search.
    /// </summary>
    List<ILinkDefinition> _exportedLinkDef = new();
    public CompatibilityTableConstructor(TableConstructorsManager tableConstructors)
    {
        TableConstructorsManager = tableConstructors;
        // The header list fixes the table's column order.
        Table = new Table(GetHeaders(), Const.COMPATIBILITY, "");
    }

    public Table Table { get; set; }
    public TableConstructorsManager TableConstructorsManager { get; }

    private void AddRow(ILinkDefinition linkDefinition)
    {
        var values = new List<KeyValuePair<string, string>>();
        FillCollection(values, Const.LINK_CODE, linkDefinition.Code);
        // Outgoing sets the source flag and Ingoing the destination flag; Undefined leaves both
        // "0".
        FillCollection(values, Const.SOURCEDIRECTION,
            TableConstructorsManager.CommonFunctions.BoolToIntString(
                linkDefinition.CompatibilityDirection == CompatibilityDirection.Outgoing));
        FillCollection(values, Const.DESTINATIONDIRECTION,
            TableConstructorsManager.CommonFunctions.BoolToIntString(
                linkDefinition.CompatibilityDirection == CompatibilityDirection.Ingoing));
        // With conditions, Table.AddRow is called once per condition, after that condition's cells
        // are appended to the same values list; without conditions it is called once with only the
        // link code and the two flags.
        if (linkDefinition.ComparingConditionDefinitions.Any())
        {
            foreach (var comparingDef in linkDefinition.ComparingConditionDefinitions)
            {
                FillCollection(values, Const.CODE, comparingDef.Code);
                FillCollection(values, Const.NAME, comparingDef.Name);
                FillCollection(values, Const.SOURCEPROPERTIES, GetProperties(comparingDef.Source));
                FillCollection(values, Const.COMPARISONOPERATION,
                    comparingDef.Operation.ToString());
                FillCollection(values, Const.COMPARISONOPERATIONOPTIONS,
                    comparingDef.Options.ToString());
                FillCollection(values, Const.DESTINATIONPROPERTIES, GetProperties(comparingDef.Destination)
                );
                FillCollection(values, Const.MANDATORY, TableConstructorsManager.CommonFunctions.BoolToIntString(comparingDef.IsMandatory));
                Table.AddRow(values);
            }
        }
        else
        {
            Table.AddRow(values);
        }
    }

    /// <summary>
    /// Undefined direction with no comparing conditions gives nothing to write, so no row is added
    /// and the definition is not recorded.
    /// </summary>
    public void AddRowCompatibility(ILinkDefinition linkDefinition)
    {
        if (_exportedLinkDef.Contains(linkDefinition))
        {
            return;
        }

        if (linkDefinition.CompatibilityDirection == CompatibilityDirection.Undefined &&
            ! linkDefinition.ComparingConditionDefinitions.Any())
        {
            return;
        }

        AddRow(linkDefinition);
        // Recorded only after its rows are added, so a skipped definition is checked again on the
        // next call.
        _exportedLinkDef.Add(linkDefinition);
    }

    /// <summary>
    /// Property definitions contribute their Code and are added to the property definitions table;
    /// concept property sources contribute their Id and register their concept. Other qualifier
    /// kinds are ignored. Entries are separated by '\n', e.g. "A\nB".
    /// </summary>
    private string GetProperties(IComparingConditionDefinitionEnd conditionDefinitionSource)
    {
        var properties = "";
        foreach (var propertyItem in conditionDefinitionSource.PropertyQualifiers)
        {
            if (propertyItem is IPropertyDefinition conceptProperty)
            {
                TableConstructorsManager.PropertyDefinitionsTableConstructor.AddPropertyDef(conceptProperty);
                if (properties != string.Empty)
                {
                    properties += '\n' + conceptProperty.Code;
                }
                else
                {
                    properties += conceptProperty.Code;
                }
            }
            else if (propertyItem is IConceptPropertySource contractProperty)
            {
                TableConstructorsManager.ConceptsTableConstructor.AddContract(contractProperty.Concept);
                if (properties != string.Empty)
                {
                    properties += "\n" + contractProperty.Id;
                }
                else
                {
                    properties += contractProperty.Id;
                }
            }
        }
        return properties;
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }

    public List<string> GetHeaders()
    {
        return new List<string>()
        {
            Const.LINK_CODE, Const.SOURCEDIRECTION, Const.SOURCENUMPOINTS, Const.DESTINATIONDIRECTION,
            Const.DESTINATIONNUMPOINTS, Const.CODE, Const.NAME, Const.SOURCEPROPERTIES, Const.COMPARISONOPERATION,
            Const.COMPARISONOPERATIONOPTIONS, Const.DESTINATIONPROPERTIES, Const.MANDATORY
        };
    }
}
