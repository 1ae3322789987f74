// Stand-in for the catalogue engine: a boolean property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class BooleanPropertyValueProxy : PropertyValueProxy
    {
        public BooleanPropertyValueProxy(bool value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Boolean, commonModelRegistry, metadata)
        {
            Value = value;
        }

        public bool Value { get; }

        public override string AsString()
        {
            return Value.ToString();
        }
    }
}
