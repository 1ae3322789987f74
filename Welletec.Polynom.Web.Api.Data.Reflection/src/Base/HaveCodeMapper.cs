/*
 * Copies an object's code into an API model. The To method creates a new model and returns null
 * for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveCodeMapper
{
    public static void Map(this IHaveCode dest, ICodeableApiObject source)
    {
        if (source == null)
            return;

        // Map only writes Code, so any other fields on dest are left untouched.
        dest.Code = source.Code;
    }

    public static IHaveCode? ToHaveCode(this ICodeableApiObject source)
    {
        if (source == null)
            return null;

        var result = new HaveCode();
        Map(result, source);
        return result;
    }
}
