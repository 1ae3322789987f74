/*
 * Turns a wrapper enum-double property value into the client model. It copies the common
 * property-value fields, then converts the chosen item with ToEnumDoubleItem.
 * ToEnumDoublePropertyValue returns null for a null source and otherwise fills a new
 * EnumDoublePropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class EnumDoublePropertyValueMapper
{
    public static void Map(this IEnumDoublePropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyValue source)
    {
        // A null source leaves dest unchanged, including its base fields.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // The wrapper item is converted into its client form rather than assigned directly.
        dest.Value = source.Value.ToEnumDoubleItem();
    }

    public static IEnumDoublePropertyValue? ToEnumDoublePropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new EnumDoublePropertyValue();
        target.Map(source);

        return target;
    }
}
