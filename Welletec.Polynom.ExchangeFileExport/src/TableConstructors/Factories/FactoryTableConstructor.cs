/*
 * Builds the export table for one element factory table, one row per factory table row, keyed by
 * the row's absolute code and carrying its 2D and 3D viewpoint concept strings and property
 * columns. While it walks the rows it also sends viewpoint rows to the manager's
 * FactoryViewpointConstructor and links to the shared LinksTableConstructor, so those tables fill
 * as a side effect. The Table is created in the constructor, and Assemble must run before the
 * manager saves it.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories
{
    public class FactoryTableConstructor : ITableConstructor
    {
        private readonly FactoryTableConstructorManager _factoryTableConstructorManager;
        private readonly IElementFactoryTable _table;

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        public FactoryTableConstructor(FactoryTableConstructorManager factoryTableConstructorManager,
                                       TableConstructorsManager tableConstructorsManager,
                                       IElementFactoryTable table)
        {
            _factoryTableConstructorManager = factoryTableConstructorManager;
            _table = table;
            TableConstructorsManager = tableConstructorsManager;
            // This must come after TableConstructorsManager is assigned, because the
            // PropertyOwnerTableConstructor constructor reads the session through this object's
            // TableConstructorsManager.
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);

            // The table is named after the factory table's Prefix.
            Table = new Table(GetHeaders(), table.Prefix, "");
        }

        public SubConstructors.PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; set; }


        public List<string> GetHeaders()
        {
            // Only the id column is declared here. The concept, link and property keys filled in
            // Assemble are not listed.
            return [Const.IDEXTERNAL_COMPONENTCONSTRUCTORROW];
        }

        /// <summary>
        /// добавляет строки в таблицу
        /// </summary>
        public void Assemble(ISession session)
        {
            foreach (IElementFactoryTableRow tableRow in _table.ElementFactoryTableRows)
            {
                // The ?. passes null instead of throwing when a row has no 2D viewpoint table. The
                // same applies to the 3D call below.
                _factoryTableConstructorManager.FactoryViewpointConstructor.AddViewpoints(
                        tableRow.Viewpoint2dFactoryTable?.ViewpointFactoryTableRows, tableRow.AbsoluteCode, Const.TYPE2D);
                _factoryTableConstructorManager.FactoryViewpointConstructor.AddViewpoints(
                        tableRow.Viewpoint3dFactoryTable?.ViewpointFactoryTableRows, tableRow.AbsoluteCode, Const.TYPE3D);

                // Each row gets a new list of header/value pairs, so values never carry over
                // between rows.
                var values = new List<KeyValuePair<string, string>>();

                FillCollection(values, Const.IDEXTERNAL_COMPONENTCONSTRUCTORROW, tableRow.AbsoluteCode.ToString());
                FillCollection(values, Const.Viewpoints2DConcepts,
                        TableConstructorsManager.CommonFunctions.GetConceptsString(tableRow.Viewpoint2dFactoryTable));
                FillCollection(values, Const.Viewpoints3DConcepts,
                        TableConstructorsManager.CommonFunctions.GetConceptsString(tableRow.Viewpoint3dFactoryTable));
                TableConstructorsManager.LinksTableConstructor.AddLinks(tableRow.Links);

                // Property columns are appended after the fixed ones. This call also registers
                // formulas, units and property definitions with other shared constructors.
                PropertyOwnerTableConstructor.AddPropertyValues(tableRow, values);

                Table.AddRow(values, "");
            }
        }

        /// <summary>
        /// Delegates to CommonFunctions so every constructor fills rows the same way.
        /// </summary>
        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }
    }
}
