/*
 * Collects every viewpoint row of every factory table into one shared sheet. Its own construction
 * only declares the headers. Rows arrive when FactoryTableConstructor.Assemble calls AddViewpoints
 * twice per factory row, once for 2D and once for 3D, so row order follows factory tables, then
 * rows, then type. The manager saves this table as the last sheet.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Factories
{
    /// <summary>
    /// Shared viewpoint table filled by each factory table through AddViewpoints rather than by its
    /// own Assemble.
    /// </summary>
    public class FactoryViewpointConstructor : ITableConstructor
    {
        private readonly FactoryTableConstructorManager _factoryTableConstructorManager;
        public SubConstructors.PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }


        public FactoryViewpointConstructor(FactoryTableConstructorManager factoryTableConstructorManager,
                                           TableConstructorsManager tableConstructorsManager)
        {
            _factoryTableConstructorManager = factoryTableConstructorManager;
            TableConstructorsManager = tableConstructorsManager;
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);

            // The sheet name is a fixed constant, because one table serves all factory tables of
            // the group.
            Table = new Table(GetHeaders(), Const.VIEWPOINTS, "");
        }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        public List<string> GetHeaders()
        {
            // Each column matches one fixed cell that AddViewpoints fills: the owning factory row,
            // the type, and the viewpoint code.
            return [
                    Const.COMPONENTCONSTRUCTORROW, Const.VIEWPOINTTYPE,
                    Const.IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINT
            ];
        }

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
        {
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
        }

        /// <summary>
        /// Adds one row per viewpoint, tagged with the owning factory row id and type (2D or 3D). A
        /// null collection adds nothing.
        /// </summary>
        public void AddViewpoints(IModelCollection<IViewpointFactoryTableRow>? tableRowViewpoints, string rowId,
                                  string type)
        {
            // Callers use ?. on the 2D or 3D table, so a factory row without that table arrives
            // here as null.
            if (tableRowViewpoints != null)
            {
                foreach (IViewpointFactoryTableRow row in tableRowViewpoints)
                {
                    var values = new List<KeyValuePair<string, string>>();
                    // The rowId passed in is the factory row's AbsoluteCode, which links each
                    // viewpoint back to its row in the factory sheet.
                    FillCollection(values, Const.COMPONENTCONSTRUCTORROW, rowId);
                    FillCollection(values, Const.VIEWPOINTTYPE, type);
                    FillCollection(values, Const.IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINT, row.Code);

                    // Property cells follow the three fixed cells in values.
                    PropertyOwnerTableConstructor.AddPropertyValues(row, values);
                    Table.AddRow(values, "");
                }
            }
        }
    }
}
