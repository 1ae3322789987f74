/*
 * Builds the measure-unit table, one row per unit passed to AddUnit by other constructors such as
 * the measure-entity and table-values ones. AddUnit filters out null, already exported and
 * protected units. AddRow then writes the unit's names, designations, OKEI fields, conversion
 * factor and offset, and the code of its measure entity.
 */
using System.Collections.Generic;
using System.Globalization;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
  public class MeasureUnitTableConstructor : ITableConstructor
  {
    public Table Table { get; set ;}
    public TableConstructorsManager TableConstructorsManager { get; } 

    public MeasureUnitTableConstructor(TableConstructorsManager tableConstructorsManager)
    {        
      TableConstructorsManager = tableConstructorsManager;
      List<string> headers = GetHeaders();
      Table = new Table(headers, Const.MEASUREUNIT, Const.CODE);
    }

    public List<string> GetHeaders()
    {
      return new List<string> { Const.NAME, Const.DESIGNATION, Const.CODE, Const.DESCRIPTION, Const.ISBASIC, Const.FROMBASICFACTOR, Const.FROMBASICOFFSET, 
                                Const.CODEOKEI, Const.INTERNATIONALDESIGNATIONOKEI, Const.LITERALDESIGNATION, Const.INTERNATIONALLITERALDESIGNATION, Const.MEASUREENTITY_CODE};
    }
     
    private void AddRow(IMeasureUnit unit)
    {
      List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
      FillCollection(values, Const.NAME, unit.Name);
      FillCollection(values, Const.DESIGNATION, unit.Designation);
      FillCollection(values, Const.CODE, unit.Code);
      FillCollection(values, Const.DESCRIPTION, unit.Description.ToPlainText());
      FillCollection(values, Const.ISBASIC, TableConstructorsManager.CommonFunctions.BoolToIntString(unit.IsBasic));
      // Factor and offset are formatted with the invariant culture, so the decimal separator is
      // always a dot: 0.001 rather than 0,001 under a comma-decimal culture.
      FillCollection(values, Const.FROMBASICFACTOR, unit.FromBasicFactor.ToString(CultureInfo.InvariantCulture));
      FillCollection(values, Const.FROMBASICOFFSET, unit.FromBasicOffset.ToString(CultureInfo.InvariantCulture));
      FillCollection(values, Const.CODEOKEI, unit.CodeOkei);
      FillCollection(values, Const.INTERNATIONALDESIGNATIONOKEI, unit.InternationalDesignationOkei);
      FillCollection(values, Const.LITERALDESIGNATION, unit.LiteralDesignation);
      FillCollection(values, Const.INTERNATIONALLITERALDESIGNATION, unit.InternationalLiteralDesignation);
      // unit.MeasureEntity is read without a null check, so every unit that reaches AddRow must
      // have a measure entity.
      FillCollection(values, Const.MEASUREENTITY_CODE, unit.MeasureEntity.Code);
      Table.AddRow(values, string.Empty);
    }

    public void AddUnit(IMeasureUnit unit)
    {
      if (unit == null)
        return;
      // Duplicates are detected by the unit's code, so a second unit with the same code is dropped
      // even if it is a different object; protected units are never exported.
      if (Table.Contains(unit.Code) || unit.StorageType == ObjectStorageType.Protected)
        return;

      AddRow(unit);
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
      TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
  }
}
