// Stand-in for the catalogue engine: a string property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class StringPropertyValueProxy : PropertyValueProxy
    {
        public StringPropertyValueProxy(string value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata = null)
            : base(PropertyDefinitionType.String, commonModelRegistry, metadata)
        {
            Value = value;
        }

        public string Value { get; }

        public override string AsString()
        {
            return Value ?? string.Empty;
        }
    }
}
