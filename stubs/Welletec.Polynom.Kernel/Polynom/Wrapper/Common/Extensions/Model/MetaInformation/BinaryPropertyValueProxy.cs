// Stand-in for the catalogue engine: a binary property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class BinaryPropertyValueProxy : PropertyValueProxy
    {
        public BinaryPropertyValueProxy(byte[] value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Binary, commonModelRegistry, metadata)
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
