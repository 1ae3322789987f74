/*
 * Exports every measure entity in the session, each followed by its units, to a new workbook, and
 * ignores any selection. Entities go to the manager's measure-entity constructor and units to its
 * measure-unit constructor. The manager then assembles and writes its tables the same way the main
 * export does, with linked-element export off and the assembled selection list discarded.
 */
using Welletec.Polynom.ExchangeFileExport.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Welletec.Polynom.ExchangeFileExport
{
    public class ExchangeFileExportMeasureEntity
    {
        private readonly ISession _session;

        public ExchangeFileExportMeasureEntity(ISession session)
        {
            _session = session;
        }

        /// <summary>
        /// Unlike ExchangeFileExport.Save, it does not give the progress controller the manager or
        /// call AddingStructureItems before filling, and it passes false as the last argument of
        /// SaveTables. Returns true on reaching the end.
        /// </summary>
        public bool Save(string savefileName, ProgressController progressController)
        {
            TableConstructorsManager tableConstructorsManager = new TableConstructorsManager(savefileName, _session, false);

            foreach (var measureEntity in _session.Objects.AllMeasureEntities)
            {
                // Each entity is added before its units, so within the insertion order an entity's
                // units follow it.
                tableConstructorsManager.MeasureEntityTableConstructor.AddMeasureEntity(measureEntity);

                foreach (var unit in measureEntity.Units)
                {
                    tableConstructorsManager.MeasureUnitTableConstructor.AddUnit(unit);
                }
            }

            tableConstructorsManager.Assemble(progressController, out List<ApiObjectIdentifier> _);

            using (var document = SpreadsheetDocument.Create(savefileName, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                var sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());

                progressController.SaveTables();
                tableConstructorsManager.SaveTables(document, sheets, workbookPart, progressController, false);
            }

            return true;
        }
    }
}
