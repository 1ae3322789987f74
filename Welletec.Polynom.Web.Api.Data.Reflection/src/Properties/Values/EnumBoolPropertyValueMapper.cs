/*
 * Turns a wrapper enum-bool property value into the client model. It copies the common
 * property-value fields, then converts the selected item with ToEnumBoolItem.
 * ToEnumBoolPropertyValue passes null through and otherwise fills a new EnumBoolPropertyValue.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class EnumBoolPropertyValueMapper
{
    public static void Map(this IEnumBoolPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValue source)
    {
        // A null source leaves dest untouched; no fields are copied.
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // The item is converted into its client form; it is not assigned as the wrapper object
        // itself.
        dest.Value = source.Value.ToEnumBoolItem();
    }

    public static IEnumBoolPropertyValue? ToEnumBoolPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new EnumBoolPropertyValue();
        target.Map(source);

        return target;
    }
}
