/*
 * Writes an export workbook file in two phases: a FactoryTableConstructorManager first fills its
 * tables from the session and the given factory and manager, and then a new spreadsheet is created
 * at the same path and the manager writes each table as a sheet. The manager is stored in a field
 * so that both phases use the same instance.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories;
using Welletec.Polynom.ExchangeFileExport.Model;
using DocumentFormat.OpenXml;

namespace Welletec.Polynom.ExchangeFileExport {
    
    public class FactoryFileExport
    {
        private readonly ISession _session;
        private FactoryTableConstructorManager _factoryTableConstructor=null!;

        public FactoryFileExport(ISession session)
        {
            _session = session;
        }

        public void Save(string savefileName, IElementFactory groupElementFactory, TableConstructorsManager tableConstructorsManager)
        {
            // Assemble must run before the document is created, because SaveTables writes the
            // tables that assembly has filled.
            _factoryTableConstructor = new FactoryTableConstructorManager(savefileName, _session, tableConstructorsManager, groupElementFactory);
            _factoryTableConstructor.Assemble();

            // The using block disposes the document after the sheets are written, which closes the
            // package at savefileName.
            using (var spreadsheetDocument = SpreadsheetDocument.Create(savefileName, SpreadsheetDocumentType.Workbook)) {

                WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                if (spreadsheetDocument.WorkbookPart != null) {
                    // The single Sheets element is created here and shared, so every table saved
                    // by the manager appends its sheet entry to the same list.
                    Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());
                    _factoryTableConstructor.SaveTables(spreadsheetDocument, sheets, workbookPart);
                }
            }
        }
    }
}
