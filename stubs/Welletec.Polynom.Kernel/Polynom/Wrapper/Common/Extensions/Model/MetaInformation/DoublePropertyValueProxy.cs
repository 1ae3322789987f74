// Stand-in for the catalogue engine: a number property value, with its limits and tolerances. Not the real engine.
using System.Globalization;
using Welletec.Polynom.Common.Values.Double;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class DoublePropertyValueProxy : PropertyValueProxy
    {
        public DoublePropertyValueProxy(DoubleValueKind formatType, double value, double minValue, double maxValue,
            double lowerTolerance, double upperTolerance, ICommonModelRegistry commonModelRegistry)
            : base(PropertyDefinitionType.Double, commonModelRegistry, null)
        {
            Kind = formatType;
            Value = value;
            MinValue = minValue;
            MaxValue = maxValue;
            LowerTolerance = lowerTolerance;
            UpperTolerance = upperTolerance;
        }

        public DoubleValueKind Kind { get; }

        public DoubleValueKind FormatType => Kind;

        public double Value { get; }

        public double MinValue { get; }

        public double MaxValue { get; }

        public double LowerTolerance { get; }

        public double UpperTolerance { get; }

        /// <summary> The unit the value is given in. </summary>
        public CoreObjectIdentifier MeasureUnitId { get; set; }

        public override string AsString()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
