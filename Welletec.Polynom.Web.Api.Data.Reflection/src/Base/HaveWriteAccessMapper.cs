/*
 * Copies an object's write-access value into an API model. ToWriteAccess creates a new model and
 * returns null for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveWriteAccessMapper
{
    public static void Map(this IHaveWriteAccess dest, IApiObject source)
    {
        // Map dereferences source directly. The null check is done only in ToWriteAccess before it
        // calls Map.
        dest.WriteAccess = source.WriteAccess;
    }

    public static IHaveWriteAccess? ToWriteAccess(this IApiObject source)
    {
        if (source == null)
            return null;

        var result = new HaveWriteAccess();
        Map(result, source);
        return result;
    }
}
