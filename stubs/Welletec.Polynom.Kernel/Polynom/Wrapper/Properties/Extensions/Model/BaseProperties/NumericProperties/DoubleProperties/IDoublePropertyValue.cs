// Stand-in for the catalogue engine: IDoublePropertyValue, the double property value contract of the property model (BaseProperties.NumericProperties.DoubleProperties). Not the real engine.
using Welletec.Polynom.Common.Values.Double;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties
{
    public interface IDoublePropertyValue : IPropertyValue, IModelObject
    {
        byte FormatType { get; }

        object MeasureUnit { get; }

        double Value { get; }

        double MinValue { get; }

        double MaxValue { get; }

        double LowerTolerance { get; }

        double UpperTolerance { get; }

        byte[] ToBytes();

        DoubleValueKind Kind { get; }

        int MeasureUnitObjectId { get; }

        CoreObjectIdentifier Identifier { get; }
    }
}
