/*
 * Turns table property definition columns into rows of the table-columns sheet. AddRows sends
 * linked columns to the linked-properties table. For each other column it registers the property
 * definition and the default measure unit with their own tables, then adds one row of codes,
 * default value and flags. The row is filled in the same order as GetHeaders lists its columns.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    /// <summary>
    /// Writes table column definitions. Linked columns go to the linked-properties table instead
    /// and get no row here.
    /// </summary>
    public class PropertiesTableColumnsTableConstructor : ITableConstructor
    {
        public PropertiesTableColumnsTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            // The key column is CODE, which each row fills with the column's own id.
            Table = new Table(GetHeaders(), Const.PROPERTIESTABLECOLUMNS, Const.CODE);
        }

        /// <summary>
        /// Adds a row for every non-linked column without checking codes, so a repeated call writes
        /// duplicate rows.
        /// </summary>
        public void AddRows(IEnumerable<ITablePropertyDefinitionColumn> contractPropertySource)
        {
            foreach (var column in contractPropertySource)
            {
                // A linked column is handed over whole. The linked-properties table then also
                // registers its link definition and any linked concept, and continue skips the row
                // below.
                if (column.IsLinked)
                {
                    TableConstructorsManager.LinkedPropertiesTableConstructor.AddLinkedProperty(column);
                    continue;
                }
                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                var property = column.GetPropertyDefinition();
                // Registers the column's property definition so that the PROPERTY_CODE written
                // below can be resolved.
                TableConstructorsManager.PropertyDefinitionsTableConstructor.AddPropertyDef(property);
                // This uses the owning contract's Code, not its AbsoluteCode as the
                // linked-properties table does.
                var tableCode = column.Contract.Code;
                FillCollection(values, Const.TABLE_CODE, tableCode);
                FillCollection(values, Const.PROPERTY_CODE, property.Code);
                FillCollection(values, Const.CODE, column.Id.ToString());
                // The default value is formatted by the same CommonFunctions routine that writes
                // cell values in the table-values sheet.
                FillCollection(values, Const.DEFAULTVALUE, TableConstructorsManager.CommonFunctions.PropertyValueToString(column.DefaultPropertyValue));
                // Null when there is no default unit. AddUnit ignores null, so nothing is added to
                // the units table in that case.
                FillCollection(values, Const.DEFAULTUNIT, column.DefaultMeasureUnit?.Code);
                // Calling this once per column is fine, because AddUnit skips null, repeated and
                // protected units.
                TableConstructorsManager.MeasureUnitTableConstructor.AddUnit(column.DefaultMeasureUnit);
                FillCollection(values, Const.NAMEINTABLE, column.DisplayName);
                FillCollection(values, Const.PDEFAULTIFEMPTY, BoolToString(column.IsDefaultIfEmpty));
                FillCollection(values, Const.PSPECIAL, BoolToString(column.IsSpecial));
                FillCollection(values, Const.PHIDDEN, BoolToString(column.IsHidden));
                FillCollection(values, Const.PMANDATORY, BoolToString(column.IsMandatory));
                FillCollection(values, Const.PUNIQUE, BoolToString(column.IsUnique));
                FillCollection(values, Const.PINDEXABLE, BoolToString(column.IsIndexable));
                FillCollection(values, Const.PADDITIONAL, BoolToString(column.IsDynamic));
                // Unlike in the linked-properties sheet, the protected, public and model-families
                // flags have columns here, so they reach the output.
                FillCollection(values, Const.PPROTECTED, BoolToString(column.IsReadOnly));
                FillCollection(values, Const.PUNIQUEINTABLE, BoolToString(column.IsUniqueInTable));
                FillCollection(values, Const.PPUBLIC, BoolToString(column.IsPublic));
                FillCollection(values, Const.PISUSEDINPFGENERATION, BoolToString(column.IsUsedInModelFamiliesDefault));
                // The key argument is empty because the id is already in the CODE cell.
                Table.AddRow(values, string.Empty);
            }
        }

        /// <summary>
        /// Writes true as "1" and false as "0".
        /// </summary>
        private string BoolToString(bool flag) => flag ? "1" : "0";

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        public List<string> GetHeaders()
        {
            // This list fixes the column order of the sheet. A new flag needs both an entry here
            // and a FillCollection call in AddRows.
            return new List<string> { Const.TABLE_CODE, Const.PROPERTY_CODE, Const.CODE, Const.DEFAULTVALUE, Const.DEFAULTUNIT, Const.NAMEINTABLE, Const.PDEFAULTIFEMPTY, Const.PSPECIAL, Const.PHIDDEN, Const.PMANDATORY, Const.PUNIQUE, Const.PINDEXABLE, Const.PADDITIONAL, Const.PPROTECTED, Const.PUNIQUEINTABLE, Const.PPUBLIC, Const.PISUSEDINPFGENERATION };
        }
    }
}
