/*
 * Converts a wrapper binary property value into the web model using only the shared value mapping.
 * ToBinaryPropertyValue creates a new BinaryPropertyValue and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class BinaryPropertyValueMapper
{
    public static void Map(this IBinaryPropertyValue dest, PolynomApi.IBinaryPropertyValue source)
    {
        if (source is null)
            return;

        // Nothing beyond what PropertyValueMapper sets is copied for binary values.
        PropertyValueMapper.Map(dest, source);
    }

    public static IBinaryPropertyValue? ToBinaryPropertyValue(this PolynomApi.IBinaryPropertyValue? source)
    {
        // A null source returns null without allocating a model.
        if (source is null)
            return null;

        var result = new BinaryPropertyValue();
        result.Map(source);
        return result;
    }
}
