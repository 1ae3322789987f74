/*
 * Coordinates the factory-related tables for one group element factory: a component-constructor
 * table, a set of per-factory-table constructors, a template viewpoint table and a viewpoint
 * table. Assemble fills them in a fixed order, and SaveTables then writes each one as a worksheet
 * with consecutive sheet ids. The sub-constructors receive this manager, and the viewpoint table
 * is filled only through FactoryTableConstructor.Assemble calling AddViewpoints.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Data;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories
{
    public class FactoryTableConstructorManager
    {
        public readonly string Filepath;
        public readonly ISession Session;
        public readonly IElementFactory GroupElementFactory;
        public HashSet<FactoryTableConstructor> FactoryTableConstructors { get; set; }
        public FactoryTemplateViewpointTableConstructor FactoryTemplateViewpointTableConstructor { get; set; }
        public ComponentConstructorTableConstructor ComponentConstructorTableConstructor { get; set; }
        public FactoryViewpointConstructor FactoryViewpointConstructor { get; set; }

        public FactoryTableConstructorManager(string filepath,
                                              ISession session,
                                              TableConstructorsManager tableConstructorsManager,
                                              IElementFactory groupElementFactory)
        {
            Filepath = filepath;
            Session = session;
            GroupElementFactory = groupElementFactory;

            // Starts empty and nothing in this class adds to it, so factory table constructors
            // must be added from outside before Assemble.
            FactoryTableConstructors = [];
            ComponentConstructorTableConstructor =
                    new ComponentConstructorTableConstructor(this, tableConstructorsManager);
            FactoryTemplateViewpointTableConstructor = new FactoryTemplateViewpointTableConstructor(this,
                    tableConstructorsManager, groupElementFactory.TemplateViewpointTableDefinitions);
            FactoryViewpointConstructor = new FactoryViewpointConstructor(this, tableConstructorsManager);
        }

        /// <summary>
        /// FactoryViewpointConstructor has no Assemble call of its own. Its rows come from the
        /// factory table loop, so it must be saved only after that loop has run.
        /// </summary>
        internal void Assemble()
        {
            ComponentConstructorTableConstructor.Assemble(Session);
            // HashSet enumeration order is not guaranteed, so the relative order of these tables,
            // and their sheet ids, follows the set's internal order.
            foreach (FactoryTableConstructor factoryTableConstructor in FactoryTableConstructors)
            {
                factoryTableConstructor.Assemble(Session);
            }

            // The template viewpoint table is assembled last, after every factory table row has
            // been processed.
            FactoryTemplateViewpointTableConstructor.Assemble(Session);
        }

        internal void SaveTables(SpreadsheetDocument spreadsheetDocument, Sheets sheets, WorkbookPart workbookPart)
        {
            // Sheet ids come from post-increment. With two factory tables, the component table
            // gets 1, the factory tables get 2 and 3, the template viewpoint table gets 4 and the
            // viewpoint table gets 5.
            uint sheetId = 1;
            ComponentConstructorTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetId++, null, false);
            foreach (FactoryTableConstructor tableConstructor in FactoryTableConstructors)
            {
                // Factory tables are the only ones saved with true as the last argument.
                tableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetId++, null, true);
            }

            FactoryTemplateViewpointTableConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetId++,
                    null, false);
            FactoryViewpointConstructor.Table.Save(spreadsheetDocument, sheets, workbookPart, sheetId++, null, false);
        }
    }
}
