// Stand-in for the catalogue engine: a rich text property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class RtfPropertyValueProxy : PropertyValueProxy
    {
        public RtfPropertyValueProxy(string value, string plainText, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Rtf, commonModelRegistry, metadata)
        {
            Value = value;
            PlainText = plainText;
        }

        /// <summary> The value as rich text. </summary>
        public string Value { get; }

        /// <summary> The value as plain text. </summary>
        public string PlainText { get; }

        public override string AsString()
        {
            return PlainText ?? string.Empty;
        }
    }
}
