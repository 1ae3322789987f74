using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;

public static class SearchResultTicketMapper
{
    /// <summary>
    /// Null source leaves dest untouched. Otherwise it copies identity, name, icon and write access
    /// in that order.
    /// </summary>
    public static void Map(this ISearchResultTicket dest, ITicket source)
    {
        if (source == null!)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    public static ISearchResultTicket ToSearchResultTicket(this ITicket source)
    {
        var dest = new SearchResultTicket();

        dest.Map(source);

        return dest;
    }
}
