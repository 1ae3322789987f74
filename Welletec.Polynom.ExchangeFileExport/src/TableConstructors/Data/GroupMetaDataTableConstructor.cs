/*
 * Keeps one metadata row per group, keyed by the group's id and fed by the data-structure
 * constructor as it walks each row's group chain. The table and its headers are created once in
 * the constructor, and AddGroup then adds rows, ignoring groups already present. Each new row also
 * passes the group's formulas and documents on to the formulas and documents constructors, so
 * those additions must happen before the documents table is assembled if they are to appear there.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors;
using System.Collections.Generic;
using Welletec.Polynom.Common;
namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.Data
{
    public class GroupMetaDataTableConstructor : ITableConstructor
    {
        public GroupMetaDataTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            TableConstructorsManager = tableConstructorsManager;
            PropertyOwnerTableConstructor = new PropertyOwnerTableConstructor(this);
            var headers = GetHeaders();
            // Created eagerly, unlike the other constructors, so Table is never null and AddRow
            // can use it directly.
            Table = new Table(headers, Const.GROUPMETA, Const.IDEXTERNAL_GROUPS);
        }

        public PropertyOwnerTableConstructor PropertyOwnerTableConstructor { get; }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        private void AddRow(IGroup group)
        {
            // A group reached through several elements gets only one row.
            if (Table.Contains(group.Id.ToString()))
                return;

            List<KeyValuePair<string, string>> values = [];
            IGroup? owner = group;
            var groupTreeName = string.Empty;
            // Builds the full path by prepending each ancestor. Example: group C under B under A
            // gives "A", Const.Separator, "B", Const.Separator, "C".
            while (owner is not null)
            {
                groupTreeName = owner.Name + (groupTreeName != string.Empty ? $"{Const.Separator}{groupTreeName}" : groupTreeName);
                owner = owner.ParentGroup;
            }
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.GROUPS, groupTreeName);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.IDEXTERNAL_GROUPS, group.Id.ToString());
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.DESCRIPTION, group.Description.ToPlainText());
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.ENTRY, TableConstructorsManager.CommonFunctions.BoolToIntString(group.IsEntry));
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.CLASSID, group.ClassId);
            TableConstructorsManager.CommonFunctions.FillCollection(values, Const.ISREVERSEORDER, TableConstructorsManager.CommonFunctions.BoolToIntString(group.IsReverseOrder));
            // The row also carries ISREVERSEORDER, property values and, when present,
            // COMPONENTLIBRARY. These are not among the five headers from GetHeaders.
            PropertyOwnerTableConstructor.AddPropertyValues(group, values);

            if (group.ElementFactory is not null)
                TableConstructorsManager.CommonFunctions.FillCollection(values, Const.COMPONENTLIBRARY, TableConstructorsManager.CommonFunctions.AddComponentLibraryTable(group.ElementFactory));

            TableConstructorsManager.FormulasTableConstructor.AddAppointedFormulas(group);
            // The group's documents go into the documents constructor here, which is one way
            // documents enter that table.
            TableConstructorsManager.DocumentTableConstructor.AddDocuments(group.Documents);

            Table.AddRow(values, string.Empty);
        }
        public List<string> GetHeaders()
        {
            return [Const.GROUPS,
                    Const.IDEXTERNAL_GROUPS,
                    Const.DESCRIPTION,
                    Const.ENTRY,
                    Const.CLASSID];
        }

        /// <summary>
        /// Entry point used by the data-structure constructor for each group on a row's chain, in
        /// root-first order.
        /// </summary>
        internal void AddGroup(IGroup group)
        {
            AddRow(group);
        }
    }
}
