/*
 * Builds the measure-entity table. AddMeasureEntity writes a row with the entity's name,
 * plain-text description and code, then passes the entity's basic unit to the measure-unit
 * constructor on the shared manager.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
  public class MeasureEntityTableConstructor : ITableConstructor
  {
    public MeasureEntityTableConstructor(TableConstructorsManager tableConstructorsManager)
    {
      TableConstructorsManager = tableConstructorsManager;
      List<string> headers = GetHeaders();
      Table = new Table(headers, Const.MEASUREENTITY, Const.CODE);
    }

    public TableConstructorsManager TableConstructorsManager { get; }
    public Table Table { get; set; }

    public List<string> GetHeaders()
    {
      return new List<string> { Const.NAME, Const.DESCRIPTION, Const.CODE };
    }

    private void AddRow(IMeasureEntity entity)
    {
      // An entity whose code is already in the table, or whose storage type is Protected, gets no
      // row.
      if (Table.Contains(entity.Code) || entity.StorageType == ObjectStorageType.Protected)
        return;

      List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
      FillCollection(values, Const.NAME, entity.Name);
      // The description is converted with ToPlainText before export.
      FillCollection(values, Const.DESCRIPTION, entity.Description.ToPlainText());
      FillCollection(values, Const.CODE, entity.Code);
      Table.AddRow(values, string.Empty);
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
      TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);

    public void AddMeasureEntity(IMeasureEntity measureEntity)
    {
      if (measureEntity != null)
      {
        AddRow(measureEntity);
        // The basic unit is forwarded even when AddRow skipped the entity as a duplicate or as
        // protected; AddUnit runs its own null, duplicate and protected checks.
        TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(measureEntity.BasicUnit);
      }
    }
  }
}
