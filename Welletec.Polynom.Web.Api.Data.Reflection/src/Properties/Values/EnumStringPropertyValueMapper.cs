/*
 * Turns a wrapper enum-string property value into the client model. It copies the common
 * property-value fields, then converts the chosen item with ToEnumStringItem.
 * ToEnumStringPropertyValue returns null for null input and otherwise fills a new
 * EnumStringPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class EnumStringPropertyValueMapper
{
    public static void Map(this IEnumStringPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValue source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // The wrapper item is converted into its client form rather than stored directly.
        dest.Value = source.Value.ToEnumStringItem();
    }

    public static IEnumStringPropertyValue? ToEnumStringPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new EnumStringPropertyValue();
        target.Map(source);

        return target;
    }
}
