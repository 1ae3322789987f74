/*
 * Converts a wrapper date and time property value into the web model. After the shared value
 * members it wraps the source's Value together with its UseTime flag in a new DateTimeValue.
 * ToDateTimePropertyValue creates the model and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class DateTimePropertyValueMapper
{
    public static void Map(this IDateTimePropertyValue dest, PolynomApi.IDateTimePropertyValue source)
    {
        if (source is null)
            return;

        PropertyValueMapper.Map(dest, source);

        // Value and UseTime travel together in one object, so consumers get the flag that says
        // whether the time part of Value applies. A new DateTimeValue replaces any earlier one on
        // each call.
        dest.Value = new DateTimeValue()
        {
            Value = source.Value,
            UseTime = source.UseTime,
        };
    }

    public static IDateTimePropertyValue? ToDateTimePropertyValue(this PolynomApi.IDateTimePropertyValue? source)
    {
        // A null source yields null rather than a model with a default date.
        if (source is null)
            return null;

        var result = new DateTimePropertyValue();
        result.Map(source);
        return result;
    }
}
