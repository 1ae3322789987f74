/*
 * Converts a wrapper ticket into a client search result ticket: ToSearchResultTicket creates an
 * empty SearchResultTicket and fills it through Map, which hands each field group to the shared
 * base mappers.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;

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

        // A null source therefore yields a new, empty SearchResultTicket rather than null.
        dest.Map(source);

        return dest;
    }
}
