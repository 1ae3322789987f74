/*
 * Maps a wrapper rich-text property value onto the client model. It copies the common
 * property-value fields and stores the plain-text form. ToRtfPropertyValue returns null for null
 * input and otherwise fills a new RtfPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class RtfPropertyValueMapper
{
    public static void Map(this IRtfPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // ToPlainText is called on the whole source value rather than on a single field, and its
        // result is what the client receives.
        dest.Value = source.ToPlainText();
    }

    public static IRtfPropertyValue? ToRtfPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new RtfPropertyValue();
        target.Map(source);

        return target;
    }
}
