/*
 * Maps a wrapper GUID property value onto the client model. It copies the common property-value
 * fields and stores the value as text. ToGuidPropertyValue returns null for null input and
 * otherwise fills a new GuidPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class GuidPropertyValueMapper
{
    public static void Map(this IGuidPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // The client model holds a string, so the value is stored as the text that its ToString
        // call produces.
        dest.Value = source.Value.ToString();
    }

    public static IGuidPropertyValue? ToGuidPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new GuidPropertyValue();
        target.Map(source);

        return target;
    }
}
