// Stand-in for the catalogue engine: an integer property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class IntegerPropertyValueProxy : PropertyValueProxy
    {
        public IntegerPropertyValueProxy(int value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Integer, commonModelRegistry, metadata)
        {
            Value = value;
        }

        public int Value { get; }

        public override string AsString()
        {
            return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
