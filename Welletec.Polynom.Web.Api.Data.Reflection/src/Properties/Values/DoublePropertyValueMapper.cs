/*
 * Converts a wrapper double property value into the client model. The shared property-value fields
 * come from PropertyValueMapper. The number, its mode, the tolerances and the limits are then
 * packed into a new DoubleValue. A measure unit is attached only when the source has one and it is
 * not dimensionless.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class DoublePropertyValueMapper
{
    public static void Map(this IDoublePropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyValue source)
    {
        if (source is null)
        {
            return;
        }

        PropertyValueMapper.Map(dest, source);

        // Mode is converted by a plain cast, so the numeric values of the source mode must match
        // the members of DoublePropertyMode. The new DoubleValue replaces any value dest already
        // held.
        dest.Value = new DoubleValue
        {
            Mode = (DoublePropertyMode)source.Mode,
            Value = source.Value,
            LowerTolerance = source.LowerTolerance,
            UpperTolerance = source.UpperTolerance,
            MaxValue = source.MaxValue,
            MinValue = source.MinValue
        };

        // With no unit, or a unit for which IdDimensionlessUnit is true, MeasureUnit is left at
        // whatever default the new DoubleValue has.
        if (source.MeasureUnit is null || source.MeasureUnit.IdDimensionlessUnit())
        {
            return;
        }

        dest.Value.MeasureUnit = source.MeasureUnit.ToIdentifiableObject();
    }

    /// <summary>
    /// A null source gives null rather than an empty model. Otherwise a new DoublePropertyValue is
    /// filled through Map.
    /// </summary>
    public static IDoublePropertyValue? ToDoublePropertyValue(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyValue? source)
    {
        if (source is null)
        {
            return null;
        }

        var target = new DoublePropertyValue();
        target.Map(source);

        return target;
    }
}
