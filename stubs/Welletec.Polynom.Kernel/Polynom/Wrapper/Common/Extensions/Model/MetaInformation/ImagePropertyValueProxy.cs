// Stand-in for the catalogue engine: an image property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class ImagePropertyValueProxy : PropertyValueProxy
    {
        public ImagePropertyValueProxy(byte[] value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Image, commonModelRegistry, metadata)
        {
            Value = value ?? Array.Empty<byte>();
        }

        public byte[] Value { get; }

        public int Size => Value.Length;

        public override string AsString()
        {
            return Convert.ToBase64String(Value);
        }
    }
}
