/*
 * Maps a wrapper set property value onto the client model. It copies the common property-value
 * fields and then the set's values into a new list. ToSetPropertyValue returns null for null input
 * and otherwise fills a new SetPropertyValue.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class SetPropertyValueMapper
{
    public static void Map(this ISetPropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // ToList materialises the values into a new list, so later changes to the source sequence
        // do not appear in dest.
        dest.Value = source.Values.ToList();
    }

    public static ISetPropertyValue? ToSetPropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new SetPropertyValue();
        target.Map(source);

        return target;
    }
}
