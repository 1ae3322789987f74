/*
 * Exports the values of table-type properties into the properties-table-values table. Each table
 * value becomes a header line keyed by its Id that describes its columns, followed by one line per
 * table row whose cells hold the row's property values. Along the way, non-default measure units
 * go to the measure-unit constructor, and column formulas and evaluation settings go to the
 * formulas constructor, all through the shared manager.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using BasePropertyCollectionOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyCollectionOptions;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
  public class PropertiesTableValuesTableConstructor : ITableConstructor
  {
    public PropertiesTableValuesTableConstructor(TableConstructorsManager tableConstructorsManager)
    {   
      TableConstructorsManager = tableConstructorsManager;
      List<string> headers = GetHeaders();
      Table = new Table(headers, Const.PROPERTIESTABLEVALUES, string.Empty);
    }

    public Table Table { get; set; }
    public TableConstructorsManager TableConstructorsManager { get; }

    public void AddRow(ITablePropertyValue tablePropertyValue, IContractPropertySource contractPropertySource)
    {      
      // A table value whose Id already appears under TABLEVALUECODE is skipped entirely, including
      // its rows.
      if (Table.Contains(Const.TABLEVALUECODE, tablePropertyValue.Id.ToString()))
        return;
      List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
      FillCollection(values, Const.TABLEVALUECODE, tablePropertyValue.Id.ToString());
      var counter = 0;
      foreach (var column in tablePropertyValue.Columns)
      {        
        counter += 1;
        // Each column cell starts with "COLUMN_" and the column definition's Id. For example,
        // definition Id 42 with width 100 and unit code mm gives COLUMN_42, then Separator plus
        // Width=100, then Separator plus MeasureUnit=mm; a width of 0 and a unit equal to the
        // definition's default are left out.
        string colParamsValue = string.Concat("COLUMN_", column.TablePropertyDefinitionColumn.Id.ToString());
        if (column.Width != 0)
          colParamsValue += (Const.Separator + "Width=" + column.Width);
        if (column.MeasureUnit != null && column.MeasureUnit != column.TablePropertyDefinitionColumn.DefaultMeasureUnit)
        {
          colParamsValue += Const.Separator + "MeasureUnit=" + column.MeasureUnit.Code;
          TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(column.MeasureUnit);
        }
        // Cells are labelled COLUMN1, COLUMN2 and so on in column order, and the row loop below
        // reuses the same numbering for its values.
        FillCollection(values, $"COLUMN{counter}", colParamsValue);
      }

      // Formulas are registered in a second pass over the columns, after all the column cells are
      // filled.
      foreach (var column in tablePropertyValue.Columns) 
      {
        if (column.Formula != null)
        {
          TableConstructorsManager.FormulasTableConstructor.AddColumnFormula(column, contractPropertySource);
        }
      }

      Table.AddRow(values, string.Empty);  
      
      foreach (var row in tablePropertyValue.Rows)
      {
        values = new List<KeyValuePair<string, string>>();
        // Row lines are keyed by Separator plus the row's Position instead of an Id, which sets
        // them apart from the header line above.
        FillCollection(values, Const.TABLEVALUECODE, Const.Separator + row.Position.ToString());
        counter = 0;
        // Only the row's own, not-deleted properties are written, in the order returned; counter
        // is reset so that the first value lands in COLUMN1.
        var properties = ((IPropertyOwner)row).GetProperties(BasePropertyCollectionOptions.OwnNotDeleted);
        var propertiesRange = properties.GetRange(0, int.MaxValue);
        foreach (var property in propertiesRange)
        {
          counter += 1;
          var measureUnitCode = GetMeasureUnitCode(property);
          var measureUnitPart = (measureUnitCode != string.Empty) ? (Const.Separator + measureUnitCode) : "";
          if (property.EvaluationPropertyInfo != null) 
          {
            // Evaluation info is passed to the formulas constructor only when it has a formula or
            // UsePropertyValue is set.
            if (property.EvaluationPropertyInfo.Formula != null || property.EvaluationPropertyInfo.UsePropertyValue)
            {
              TableConstructorsManager.FormulasTableConstructor.AddEvaluationPropertyInfo(property);
            }
          }
          // A non-default unit is appended after the value with Separator, so a value in mm
          // becomes the value's string followed by Separator and mm; otherwise the value stands
          // alone.
          FillCollection(values, $"COLUMN{counter}", TableConstructorsManager.CommonFunctions.PropertyValueToString(property.Value) + measureUnitPart) ;
        }
        Table.AddRow(values, string.Empty);
      }      
    }

    /// <summary>
    /// Returns a unit code only for double values whose unit differs from the property's default
    /// unit, and registers that unit for export at the same time; every other case returns an empty
    /// string.
    /// </summary>
    private string GetMeasureUnitCode(IProperty property)
    {  
      if (property.Value is IDoublePropertyValue doublePropertyValue)
      {
        if (doublePropertyValue.MeasureUnit != property.ContractPropertySource.DefaultMeasureUnit)
        {
          TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(doublePropertyValue.MeasureUnit);
          return doublePropertyValue.MeasureUnit.Code;
        }  
      }
      return "";
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
      TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);

    public List<string> GetHeaders()
    {
      return new List<string> { Const.TABLEVALUECODE };
    }
  }
}
