using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

/// <summary>
/// Builds the filter table response: one filter table per factory table, in table order, with its columns and no rows.
/// </summary>
public static class GetFilterTableResponseMapper
{
    public static GetFilterTableResponse ToGetFilterTableResponse(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory source)
    {
        var result = new GetFilterTableResponse();
        foreach (var elementFactoryTable in source.ElementFactoryTables)
        {
            result.Tables.Add(elementFactoryTable.ToElementFactoryFilterTable()!);
        }

        return result;
    }
}
