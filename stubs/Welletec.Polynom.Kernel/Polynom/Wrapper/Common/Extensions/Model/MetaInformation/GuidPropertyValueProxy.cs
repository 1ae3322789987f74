// Stand-in for the catalogue engine: a guid property value. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class GuidPropertyValueProxy : PropertyValueProxy
    {
        public GuidPropertyValueProxy(Guid value, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Guid, commonModelRegistry, metadata)
        {
            Value = value;
        }

        public Guid Value { get; }

        public override string AsString()
        {
            return Value.ToString();
        }
    }
}
