/*
 * Copies the class id of an object that can have one into an API model. ToHaveClassId creates a
 * new model, and a null source gives null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveClassIdMapper
{
    public static void Map(this IHaveClassId dest, IAbleToHaveClassId? source)
    {
        if (source == null)
            return;

        // The value is copied as is, with no conversion.
        dest.ClassId = source.ClassId;
    }

    public static IHaveClassId? ToHaveClassId(this IAbleToHaveClassId? source)
    {
        if (source == null)
            return null;

        var result = new HaveClassId();
        Map(result, source);
        return result;
    }
}
