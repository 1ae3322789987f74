/*
 * Builds the table-settings sheet, one row per table column definition, keyed by the column's Id
 * as a string. Each row holds the property qualifier and the measure unit code. A
 * concept-property-source qualifier is written as its Id, and any other qualifier as a
 * property-definition code.
 */
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

using Api = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

public class TableSettingsTableConstructor : ITableConstructor
{
    public TableSettingsTableConstructor(TableConstructorsManager tableConstructorsManager)
    {
        TableConstructorsManager = tableConstructorsManager;
        Table = new Table(GetHeaders(), Const.TABLESETTINGS, Const.CODE);
    }

    public Table Table { get; set; }
    public TableConstructorsManager TableConstructorsManager { get; }

    public List<string> GetHeaders()
    {
        return [Const.CONCEPTSPROPERTYCODES, Const.CODE, Const.UNIT];
    }

    /// <summary>
    /// The unit cell gets null when the column has no measure unit, which is why FillCollection
    /// takes a nullable value. Unlike the other constructors here, the row key passed to
    /// Table.AddRow is the Id string, not an empty string.
    /// </summary>
    public void AddTableSettings(Api.ITableColumnDefinition tableColumnDefinition)
    {
        List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
        FillCollection(values, Const.CODE, tableColumnDefinition.Id.ToString());
        FillCollection(values, Const.CONCEPTSPROPERTYCODES, GetPropertyQualifier(tableColumnDefinition));
        FillCollection(values, Const.UNIT, tableColumnDefinition.MeasureUnit?.Code);
        Table.AddRow(values, tableColumnDefinition.Id.ToString());
    }

    /// <summary>
    /// Anything that is not an IConceptPropertySource is cast to IPropertyDefinition, so a
    /// qualifier of another type throws InvalidCastException.
    /// </summary>
    public static string GetPropertyQualifier(Api.ITableColumnDefinition tableColumnDefinition)
    {
        return tableColumnDefinition.PropertyQualifier is Api.IConceptPropertySource ?
        tableColumnDefinition.PropertyQualifier.Id.ToString() :
        ((Api.IPropertyDefinition)tableColumnDefinition.PropertyQualifier).Code;
    }
    
    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string? value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }
}
