/*
 * Turns a wrapper enum-int property value into the client model. It copies the common
 * property-value fields, then converts the chosen item with ToEnumIntItem. ToEnumIntPropertyValue
 * returns null for null input and otherwise fills a new EnumIntPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class EnumIntPropertyValueMapper
{
    public static void Map(this IEnumIntPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyValue source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // The item is converted into its client form before it is stored.
        dest.Value = source.Value.ToEnumIntItem();
    }

    public static IEnumIntPropertyValue? ToEnumIntPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new EnumIntPropertyValue();
        target.Map(source);

        return target;
    }
}
