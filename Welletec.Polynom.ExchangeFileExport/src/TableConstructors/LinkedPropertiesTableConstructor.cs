/*
 * Builds the property-links table of the export, one row per linked contract property passed to
 * AddLinkedProperty. Each row is a list of header/value pairs filled through the manager's shared
 * CommonFunctions. While filling a row, the constructor also registers the link definition and,
 * when present, the linked concept with their own table constructors on the shared
 * TableConstructorsManager, so those tables also hold what the rows refer to.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class LinkedPropertiesTableConstructor : ITableConstructor
    {
        public LinkedPropertiesTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            // CODE is passed as the table's third argument; it is the same column that AddRow
            // fills with the property's Id.
            Table = new Table(GetHeaders(), Const.PROPERTYLINKS, Const.CODE);
        }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get ; }

        private void AddRow(IContractPropertySource property)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
              
            // The link definition is handed to the link-definitions constructor before the row is
            // built, so the definition behind LINK_END_CODE is exported as well.
            TableConstructorsManager.LinkDefinitionsTableConstructor.AddLinkDef(property.PropertySource.LinkDefinitionEnd.Definition);

            FillCollection(values, Const.NAME, property.DisplayName);
            FillCollection(values, Const.LINK_END_CODE, TableConstructorsManager.CommonFunctions.GetLinkEndCode(property.PropertySource.LinkDefinitionEnd));

            // When a linked concept property exists, CP_CODE holds its Id and its concept is added
            // to the concepts table; otherwise CP_CODE falls back to the definition's
            // AbsoluteCode.
            if (property.PropertySource.LinkedConceptPropertySource != null)
            {
                FillCollection(values, Const.CP_CODE, property.PropertySource.LinkedConceptPropertySource.Id.ToString());
                TableConstructorsManager.ConceptsTableConstructor.AddContract(property.PropertySource.LinkedConceptPropertySource.Concept);
            }
            else
            {
                FillCollection(values, Const.CP_CODE, property.PropertySource.Definition.AbsoluteCode);
            }

            FillCollection(values, Const.CONCEPT, property.Contract.AbsoluteCode);
            FillCollection(values, Const.CODE, property.Id.ToString());
            // The null-conditional passes null for ABSOLUTE_CODE when there is no linked concept
            // property; how a null value is stored is left to CommonFunctions.FillCollection.
            FillCollection(values, Const.ABSOLUTE_CODE, property.PropertySource.LinkedConceptPropertySource?.AbsoluteCode);
            // Flags are written as "1" for true and "0" for false, so a hidden, non-mandatory
            // property gives PHIDDEN=1 and PMANDATORY=0.
            FillCollection(values, Const.PHIDDEN, BoolToString(property.IsHidden));
            FillCollection(values, Const.PMANDATORY, BoolToString(property.IsMandatory));
            FillCollection(values, Const.PADDITIONAL, BoolToString(property.IsDynamic));
            FillCollection(values, Const.PSHOWFORSELECTION, BoolToString(property.IsDisplayedForSelection));
            FillCollection(values, Const.PSETBEFOREAPPLYING, BoolToString(property.IsSetBeforeApplying));
            FillCollection(values, Const.PPROTECTED, BoolToString(property.IsReadOnly));
            FillCollection(values, Const.PPUBLIC, BoolToString(property.IsPublic));
            FillCollection(values, Const.PISUSEDINPFGENERATION, BoolToString(property.IsUsedInModelFamiliesDefault));

            // The row is added with an empty second argument, and this method does no duplicate
            // check of its own.
            Table.AddRow(values, string.Empty);
        }

        private string BoolToString(bool flag) => flag ? "1" : "0";

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
          TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);

        public void AddLinkedProperty(IContractPropertySource property)
        {
            AddRow(property);
        }

        public List<string> GetHeaders()
        {
            return new List<string> { Const.NAME, Const.LINK_END_CODE, Const.CP_CODE, Const.CONCEPT, Const.CODE, Const.ABSOLUTE_CODE, Const.PHIDDEN, Const.PMANDATORY, Const.PADDITIONAL, Const.PSHOWFORSELECTION, Const.PSETBEFOREAPPLYING };
        }
    }
}
