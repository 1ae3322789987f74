using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

public static class DoublePropertyValueRefMapper
{
    public static void Map(this IDoublePropertyValue dest, Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        PropertyValueRefMapper.Map(dest, source, container);
        
        // Mode is cast by its numeric value, so both mode enums must number their members alike.
        dest.Value = new DoubleValue
        {
            Mode = (DoublePropertyMode)source.Mode,
            Value = source.Value,
            LowerTolerance = source.LowerTolerance,
            UpperTolerance= source.UpperTolerance,
            MaxValue = source.MaxValue,
            MinValue = source.MinValue
        };

        // With no unit, or with a unit for which IdDimensionlessUnit is true, MeasureUnit stays
        // unset and neither reference is built.
        if (source.MeasureUnit is null || source.MeasureUnit.IdDimensionlessUnit())
            return;

        dest.Value.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
        // Its return value is discarded, so this call matters only for what it does with the
        // container.
        source.MeasureUnit.MeasureEntity.ToMeasureEntityRef(container);
    }

    public static IDoublePropertyValue ToDoublePropertyValueRef(
        this Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;
        
        var propertyValue = new DoublePropertyValue();
        Map(propertyValue, source, container);

        container.Values.Add(propertyValue);
        return propertyValue;
    }
}
