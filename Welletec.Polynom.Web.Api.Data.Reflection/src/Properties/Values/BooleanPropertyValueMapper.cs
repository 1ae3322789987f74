/*
 * Converts a wrapper boolean property value into the web model. The shared value members are
 * filled first, then the boolean Value is copied. ToBooleanPropertyValue creates a new
 * BooleanPropertyValue and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class BooleanPropertyValueMapper
{
    public static void Map(this IBooleanPropertyValue dest, PolynomApi.IBooleanPropertyValue source)
    {
        if (source is null)
            return;

        PropertyValueMapper.Map(dest, source);

        // Value is copied after the shared value members.
        dest.Value = source.Value;
    }

    public static IBooleanPropertyValue? ToBooleanPropertyValue(this PolynomApi.IBooleanPropertyValue? source)
    {
        // Null in, null out, so a missing value stays distinguishable from false.
        if (source is null)
            return null;

        var result = new BooleanPropertyValue();
        result.Map(source);
        return result;
    }
}
