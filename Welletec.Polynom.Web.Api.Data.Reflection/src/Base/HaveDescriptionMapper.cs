/*
 * Copies an object's description into an API model after passing it through ToPlainText.
 * ToHaveDescription creates a new model, and a null source gives null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveDescriptionMapper
{
    public static void Map(this IHaveDescription dest, IAbleToHaveDescription? source)
    {
        if (source == null)
            return;

        // The description is stored after ToPlainText rather than copied as is.
        dest.Description = source.Description.ToPlainText();
    }

    public static IHaveDescription? ToHaveDescription(this IAbleToHaveDescription source)
    {
        if (source == null)
            return null;

        var result = new HaveDescription();
        Map(result, source);
        return result;
    }
}
