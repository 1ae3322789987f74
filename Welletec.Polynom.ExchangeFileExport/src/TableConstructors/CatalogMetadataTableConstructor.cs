/*
 * Builds the catalog metadata sheet with one row per catalog. The row key is the external id
 * column: the catalog Id for ordinary catalogs and a "DOCUMENT:" or "VIEWPOINT:" prefix plus the
 * reference name for the other two kinds. Each AddRow skips a catalog whose key is already stored.
 * Otherwise it collects the column values, has the manager's formulas constructor record the
 * catalog's appointed formulas, and adds the row.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.ComponentModel.Design;
using Const = Welletec.Polynom.ExchangeFileExport.Const;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors {
    public class CatalogMetadataTableConstructor : ITableConstructor
    {
        public CatalogMetadataTableConstructor(TableConstructorsManager tableConstructorsManager) {
            TableConstructorsManager = tableConstructorsManager;
            List<string> headers = GetHeaders();
            // Passing the external id column as the unique head makes the Table key each row by
            // that column's value, which the Contains checks below look up.
            Table = new Table(headers, Const.CATALOGMETA, Const.IDEXTERNAL_CATALOGS);
        }
        public void AddRow(ICatalog catalog) {
            // Returning early on a stored key means a repeated catalog neither records its
            // formulas again nor reaches the Table's duplicate handler.
            if (Table.Contains(catalog.Id.ToString())) {
                return;
            }
            var values = new List<KeyValuePair<string, string>>();
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CATALOGS, catalog.Name);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.IDEXTERNAL_CATALOGS, catalog.Id.ToString());
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.DESCRIPTION, catalog.Description.ToPlainText());
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.ENTRY, TableConstructorsManager.CommonFunctions.BoolToIntString(catalog.IsEntry));
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CLASSID, catalog.ClassId);
            // Formulas are recorded before the row is added, and only for catalogs not already
            // present.
            TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(catalog);
            Table.AddRow(values);
        }

        public void AddRow(IDocumentCatalog catalog) {
            // This checks the stored key, which is "DOCUMENT:" plus the reference
            // name.
            if (Table.Contains("DOCUMENT:" + catalog.Reference.Name)) {
                return;
            }
            var values = new List<KeyValuePair<string, string>>();
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CATALOGS, catalog.Name);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.IDEXTERNAL_CATALOGS, "DOCUMENT:" + catalog.Reference.Name);
            // No description is collected here, so that column is left as an empty cell for
            // document catalogs.
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.ENTRY, TableConstructorsManager.CommonFunctions.BoolToIntString(catalog.IsEntry));
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CLASSID, catalog.ClassId);
            TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(catalog);
            Table.AddRow(values);
        }

        public void AddRow(IViewpointCatalog catalog) {
            if (Table.Contains("VIEWPOINT:" + catalog.Reference.Name)) {
                return;
            }
            var values = new List<KeyValuePair<string, string>>();
            // Viewpoint rows collect only name, external id and class id, so the description and
            // entry cells stay empty.
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CATALOGS, catalog.Name);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.IDEXTERNAL_CATALOGS, "VIEWPOINT:" + catalog.Reference.Name);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CLASSID, catalog.ClassId);
            TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(catalog);
            Table.AddRow(values);
        }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        public List<string> GetHeaders() {
            return new List<string> { Const.CATALOGS, Const.IDEXTERNAL_CATALOGS, Const.DESCRIPTION, Const.ENTRY, Const.CLASSID };
        }
    }
}
