using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

/// <summary>
/// Builds the filter column response: one filter table per factory table, in table order.
/// </summary>
public static class GetElementFilterTableResponseMapper
{
    public static IGetFilterColumnResponse ToGetElementFilterTableResponseMapper(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory source)
    {
        var result = new GetFilterColumnResponse();
        foreach (var elementFactoryTable in source.ElementFactoryTables)
        {
            result.Tables.Add(elementFactoryTable.ToFactoryFilterTable()!);
        }

        return result;
    }
}
