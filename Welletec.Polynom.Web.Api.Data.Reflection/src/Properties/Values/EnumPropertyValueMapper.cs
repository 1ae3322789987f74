/*
 * Maps a wrapper enum property value onto the client model. It copies the common property-value
 * fields and then assigns Value as it is. ToEnumPropertyValue passes null through and otherwise
 * fills a new EnumPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class EnumPropertyValueMapper
{
    public static void Map(this IEnumPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // Unlike the typed enum mappers, no item conversion happens here; the source value is
        // assigned unchanged.
        dest.Value = source.Value;
    }

    public static IEnumPropertyValue? ToEnumPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new EnumPropertyValue();
        target.Map(source);

        return target;
    }
}
