/*
 * Converts a wrapper color property value into the web model. After the shared value members it
 * builds a ColorValue from the source color's alpha, red, green and blue channels.
 * ToColorPropertyValue creates the model and runs Map on it.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class ColorPropertyValueMapper
{
    public static void Map(this IColorPropertyValue dest, PolynomApi.IColorPropertyValue source)
    {
        if (source is null)
            return;

        PropertyValueMapper.Map(dest, source);

        // A new ColorValue is assigned on each call, so any earlier color on dest is replaced as a
        // whole rather than updated channel by channel. For example, source channels A=255, R=0,
        // G=128, B=0 give exactly those four values.
        dest.Value = new ColorValue()
        {
            A = source.Color.A,
            R = source.Color.R,
            G = source.Color.G,
            B = source.Color.B,
        };

    }

    public static IColorPropertyValue? ToColorPropertyValue(this PolynomApi.IColorPropertyValue? source)
    {
        // Returns null for a null source.
        if (source is null)
            return null;

        var result = new ColorPropertyValue();
        result.Map(source);
        return result;
    }
}
