/*
 * Maps a wrapper integer property value onto the client model. It copies the common property-value
 * fields and then the value itself, unchanged. ToIntegerPropertyValue returns null for null input
 * and otherwise fills a new IntegerPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class IntegerPropertyValueMapper
{
    public static void Map(this IIntegerPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyValue source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        dest.Value = source.Value;
    }

    public static IIntegerPropertyValue? ToIntegerPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new IntegerPropertyValue();
        target.Map(source);

        return target;
    }
}
