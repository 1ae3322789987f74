/*
 * Builds the multiple-classification table, which records the groups of each element passed to
 * AddElement. Each row pairs the element's UniqueId with the Ids of all its parent groups, joined
 * into a single cell.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors
{
    public class MultipleClassificationTableConstructor : ITableConstructor
    {
        public MultipleClassificationTableConstructor(TableConstructorsManager tableConstructorsManager)
        {
            List<string> headers = GetHeaders();
            Table = new Table(headers, Const.MULTIPLECLASSIFICATION, Const.IDEXTERNAL_OBJ);
            TableConstructorsManager = tableConstructorsManager;
        }

        public Table Table { get; set; }
        public TableConstructorsManager TableConstructorsManager { get; }

        private void AddRow(IGroupPropertyOwner groupPropertyOwner)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            FillCollection(values, Const.IDEXTERNAL_OBJ, groupPropertyOwner.UniqueId.ToString());
            FillCollection(values, Const.IDEXTERNAL_GROUPS, GroupsToIdString(groupPropertyOwner.ParentGroups));
            // There is no duplicate check, so calling AddElement twice for the same owner writes
            // two rows.
            Table.AddRow(values, string.Empty);
        }

        /// <summary>
        /// Each group Id is followed by Environment.NewLine, so groups 5 and 7 give "5\n7\n" on
        /// Unix or "5\r\n7\r\n" on Windows, including the trailing break; no groups give an empty
        /// string.
        /// </summary>
        private string GroupsToIdString(IModelCollection<IBaseGroup> parentGroups)
        {
            string str = string.Empty;
            foreach (var group in parentGroups)
            {
                str += group.Id.ToString();
                str += Environment.NewLine;
            }
            return str;
        }

        private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value) =>
            TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);

        public void AddElement(IGroupPropertyOwner groupPropertyOwner)
        {
            AddRow(groupPropertyOwner);
        }

        public List<string> GetHeaders()
        {
            return new List<string> { Const.IDEXTERNAL_OBJ, Const.IDEXTERNAL_GROUPS };
        }
    }
}
