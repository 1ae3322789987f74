/*
 * Copies an object's name into an API model. The To method creates a new HaveName and returns null
 * for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveNameMapper
{
    public static void Map(this IHaveName dest, IAbleToHaveName? source)
    {
        if (source == null)
            return;

        // Only Name is written, and it is copied without change.
        dest.Name = source.Name;
    }

    public static IHaveName? To(this IAbleToHaveName? source)
    {
        if (source == null)
            return null;

        var result = new HaveName();
        Map(result, source);
        return result;
    }
}
