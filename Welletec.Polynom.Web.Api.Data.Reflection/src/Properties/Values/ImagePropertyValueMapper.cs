/*
 * Maps a wrapper image property value onto the client model, using only the common property-value
 * fields. ToImagePropertyValue returns null for null input and otherwise fills a new
 * ImagePropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class ImagePropertyValueMapper
{
    public static void Map(this IImagePropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        // Only the shared base fields are copied; this mapper assigns no image content.
        PropertyValueMapper.Map(dest, source);
    }

    public static IImagePropertyValue? ToImagePropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new ImagePropertyValue();
        target.Map(source);

        return target;
    }
}
