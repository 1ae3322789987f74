/*
 * Carries all five numbers, the mode and an optional unit together. Unlike its neighbours, this
 * interface has no GenerationOptions attribute.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IDoublePropertyValueData : IPropertyValueData
    {
        double Value { get; }
        double MinValue { get; }
        double MaxValue { get; }
        double LowerTolerance { get; }
        double UpperTolerance { get; }
        DoublePropertyMode Mode { get; }
        IMeasureUnit? MeasureUnit { get; }
    }
}
