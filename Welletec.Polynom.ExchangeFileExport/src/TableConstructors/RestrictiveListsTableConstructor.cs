/*
 * Builds the restrictive-lists sheet with name, code, plain-text description and a mandatory flag.
 * The flag goes through CommonFunctions.BoolToIntString. The table is keyed by code, and a list
 * whose code is already in the table is skipped. As a result, callers can pass the same list many
 * times and get one row.
 */
using System.Collections.Generic;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors;

using Api = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

public class RestrictiveListsTableConstructor : ITableConstructor
{
    public Table Table { get; set; }
    public TableConstructorsManager TableConstructorsManager { get; }

    public RestrictiveListsTableConstructor(TableConstructorsManager tableConstructorsManager)
    {
        TableConstructorsManager = tableConstructorsManager;
        List<string> headers = GetHeaders();
        Table = new Table(headers, Const.RESTRICTIVELISTS, Const.CODE);
    }

    public List<string> GetHeaders()
    {
        return
        [
           Const.NAME,
           Const.CODE,
           Const.DESCRIPTION,
           Const.MANDATORY
        ];
    }

    internal void AddRestrictedList(Api.IRestrictedList restrictedList)
    {
        AddRow(restrictedList);
    }

    private void AddRow(Api.IRestrictedList restrictedList)
    {
        // A duplicate code returns before any cell is built, so the first row added for a code is
        // the one kept.
        if (Table.Contains(restrictedList.Code))
        {
            return;
        }
        List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
        FillCollection(values, Const.NAME, restrictedList.Name);
        FillCollection(values, Const.CODE, restrictedList.Code);
        FillCollection(values, Const.DESCRIPTION, restrictedList.Description.ToPlainText());
        // The boolean is turned into a string by the shared helper, so this column uses the same
        // format as other flag columns built through CommonFunctions.
        FillCollection(values, Const.MANDATORY, TableConstructorsManager.CommonFunctions.BoolToIntString(restrictedList.IsMandatory));
        Table.AddRow(values, "");
    }

    private void FillCollection(List<KeyValuePair<string, string>> values, string head, string value)
    {
        TableConstructorsManager.CommonFunctions.FillCollection(values, head, value);
    }
}
