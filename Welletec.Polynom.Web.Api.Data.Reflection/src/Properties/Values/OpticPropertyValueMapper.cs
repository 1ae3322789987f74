/*
 * Converts a wrapper optic property value into the client model. After the common property-value
 * fields are copied, six optic components are packed into a new OpticValue. ToOpticPropertyValue
 * returns null for null input and otherwise fills a new OpticPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class OpticPropertyValueMapper
{
    public static void Map(this IOpticPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // Each component is copied one to one from the source. A new OpticValue replaces whatever
        // dest held before.
        dest.Value = new OpticValue
        {
            Ambient = source.Ambient,
            Diffuse = source.Diffuse,
            Emission = source.Emission,
            Shininess = source.Shininess,
            Specularity = source.Specularity,
            Transparency = source.Transparency
        };
    }

    public static IOpticPropertyValue? ToOpticPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new OpticPropertyValue();
        target.Map(source);

        return target;
    }
}
