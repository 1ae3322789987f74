/*
 * Maps a wrapper string property value onto the client model. It copies the common property-value
 * fields and then the string itself, unchanged. ToStringPropertyValue returns null for null input
 * and otherwise fills a new StringPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class StringPropertyValueMapper
{
    public static void Map(this IStringPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        dest.Value = source.Value;
    }

    public static IStringPropertyValue? ToStringPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new StringPropertyValue();
        target.Map(source);

        return target;
    }
}
