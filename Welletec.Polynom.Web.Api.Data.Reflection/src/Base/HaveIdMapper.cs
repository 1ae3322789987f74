/*
 * Copies an object's id into an API model as a string. ToHaveId creates a new model, and a null
 * source gives null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveIdMapper
{
    public static void Map(this IHaveId dest, IAbleToHaveId? source)
    {
        if (source == null)
            return;

        // The id is stored through ToString(), so the API model holds the text form rather than
        // the original value.
        dest.Id = source.Id.ToString();
    }

    public static IHaveId? ToHaveId(this IAbleToHaveId? source)
    {
        if (source == null)
            return null;

        var result = new HaveId();
        Map(result, source);
        return result;
    }
}
