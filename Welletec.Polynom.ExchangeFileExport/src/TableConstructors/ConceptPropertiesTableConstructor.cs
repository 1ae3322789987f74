/*
 * Fills the concept properties table with one row per concept property source that is not linked,
 * plus rows for an element's own property definitions, which carry the own-concept code in place
 * of a concept code. ConceptsTableConstructor calls AddRowsConceptPropertiesPublic right after it
 * writes each concept row. Writing a source row also registers its property definition and default
 * measure unit through the shared TableConstructorsManager. Rows are checked by id before writing,
 * so a source or definition that is reached again adds nothing.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

/// <summary>
/// Builds the concept properties table, keyed by the Code column, which holds the property source
/// id.
/// </summary>
public class ConceptPropertiesTableConstructor : ITableConstructor
{
    public bool Assembled;

    public ConceptPropertiesTableConstructor(TableConstructorsManager tableConstructors)
    {
        TableConstructorsManager = tableConstructors;
        // The Code column is named as the table's key, and every Contains check in this class
        // passes the id that the rows write into that column.
        Table = new Table(GetHeaders(), Const.CONCEPTSPROPERTIES, Const.CODE);
    }

    public TableConstructorsManager TableConstructorsManager { get; }
    public Table Table { get; set; }

    private void AddRowOwnProperty(IPropertyDefinition property)
    {
        // The property id is the row key, so an own property already present is not added again.
        if (Table.Contains(property.Id.ToString()))
            return;

        // An own-property row fills only the concept code, property code and id; the default
        // value, unit, name and flag cells are not given.
        var row = new List<KeyValuePair<string, string>>();
        FillCollection(row, Const.CONCEPT_CODE, Const.OwnConceptCode);
        FillCollection(row, Const.PROPERTY_CODE, property.Code);
        FillCollection(row, Const.CODE, property.Id.ToString());
        Table.AddRow(row);
    }

    /// <summary>
    /// This is the entry point used by ConceptsTableConstructor; it only forwards to the private
    /// loop.
    /// </summary>
    public void AddRowsConceptPropertiesPublic(IEnumerable<IConceptPropertySource> conceptPropertySources)
    {
        AddRowsConceptProperties(conceptPropertySources);
    }

    private void AddRowsConceptProperties(IEnumerable<IConceptPropertySource> conceptPropertySources)
    {
        foreach (var conceptProperty in conceptPropertySources)
        {
            // Linked properties go to the linked properties table and are never written here.
            if (conceptProperty.IsLinked)
            {
                TableConstructorsManager.LinkedPropertiesTableConstructor.AddLinkedProperty(conceptProperty);
                continue;
            }

            // A source whose id is already in the table is skipped; the remaining sources of the
            // list are still processed.
            if (Table.Contains(conceptProperty.Id.ToString()))
            {
                continue;
            }

            var row = new List<KeyValuePair<string, string>>();
            var propDef = conceptProperty.GetPropertyDefinition();
            // The property definition and the default unit are registered too, so the codes in
            // this row resolve to rows in their own tables.
            TableConstructorsManager.PropertyDefinitionsTableConstructor.AddPropertyDef(propDef);
            // The concept code comes from the contract that owns this source, not from the
            // property definition.
            var conceptPropertyCodes = conceptProperty.Contract.AbsoluteCode;
            FillCollection(row, Const.CONCEPT_CODE, conceptPropertyCodes);
            FillCollection(row, Const.PROPERTY_CODE, propDef.Code);
            FillCollection(row, Const.CODE, conceptProperty.Id.ToString());
            // The default goes through CommonFunctions.PropertyValueToString, so an image or
            // binary default also writes a file under the "_DATA" folder, a null default gives an
            // empty cell, and an unhandled value type throws ArgumentException and ends the loop
            // partway.
            FillCollection(row, Const.DEFAULTVALUE,
                TableConstructorsManager.CommonFunctions.PropertyValueToString(conceptProperty.DefaultPropertyValue));
            // With no default unit the cell gets null through the ?. operator, and AddUnit
            // receives that same possibly null unit.
            FillCollection(row, Const.DEFAULTUNIT, conceptProperty.DefaultMeasureUnit?.Code);
            TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(conceptProperty.DefaultMeasureUnit);
            FillCollection(row, Const.NAMEINCONCEPT, conceptProperty.DisplayName);
            // Flags are written as "1" or "0".
            FillCollection(row, Const.PDEFAULTIFEMPTY, BoolToString(conceptProperty.IsDefaultIfEmpty));
            FillCollection(row, Const.PSPECIAL, BoolToString(conceptProperty.IsSpecial));
            FillCollection(row, Const.PHIDDEN, BoolToString(conceptProperty.IsHidden));
            FillCollection(row, Const.PMANDATORY, BoolToString(conceptProperty.IsMandatory));
            FillCollection(row, Const.PUNIQUE, BoolToString(conceptProperty.IsUnique));
            FillCollection(row, Const.PINDEXABLE, BoolToString(conceptProperty.IsIndexable));
            // IsDynamic fills the PADDITIONAL column; the column names do not always match the
            // property names.
            FillCollection(row, Const.PADDITIONAL, BoolToString(conceptProperty.IsDynamic));
            FillCollection(row, Const.PSHOWFORSELECTION, BoolToString(conceptProperty.IsDisplayedForSelection));
            FillCollection(row, Const.PSETBEFOREAPPLYING, BoolToString(conceptProperty.IsSetBeforeApplying));
            // IsReadOnly fills the PPROTECTED column.
            FillCollection(row, Const.PPROTECTED, BoolToString(conceptProperty.IsReadOnly));
            FillCollection(row, Const.PPUBLIC, BoolToString(conceptProperty.IsPublic));
            // IsUsedInModelFamiliesDefault fills the PISUSEDINPFGENERATION column.
            FillCollection(row, Const.PISUSEDINPFGENERATION, BoolToString(conceptProperty.IsUsedInModelFamiliesDefault));
            Table.AddRow(row);
        }
    }

    /// <summary>
    /// Despite its name, the parameter is a whole property definition, and its id becomes the row
    /// key.
    /// </summary>
    public void AddOwnProperty(IPropertyDefinition propertyCode)
    {
        AddRowOwnProperty(propertyCode);
    }

    /// <summary>
    /// This gives the same mapping as CommonFunctions.BoolToIntString: true gives "1" and false
    /// gives "0".
    /// </summary>
    private string BoolToString(bool flag)
    {
        return flag ? "1" : "0";
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }

    public List<string> GetHeaders()
    {
        // This list sets the column order, and every header that either row builder fills is taken
        // from it.
        return new List<string>()
        {
            Const.CONCEPT_CODE, Const.PROPERTY_CODE, Const.CODE, Const.DEFAULTVALUE, Const.DEFAULTUNIT,
            Const.NAMEINCONCEPT, Const.PDEFAULTIFEMPTY, Const.PSPECIAL, Const.PHIDDEN, Const.PMANDATORY,
            Const.PUNIQUE, Const.PINDEXABLE, Const.PADDITIONAL, Const.PSHOWFORSELECTION, Const.PSETBEFOREAPPLYING,
            Const.PPROTECTED, Const.PPUBLIC, Const.PISUSEDINPFGENERATION
        };
    }
}
