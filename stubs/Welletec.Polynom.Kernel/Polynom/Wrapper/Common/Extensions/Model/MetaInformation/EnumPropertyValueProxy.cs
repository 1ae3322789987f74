// Stand-in for the catalogue engine: an enumeration property value. Not the real engine.
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class EnumPropertyValueProxy : PropertyValueProxy
    {
        public EnumPropertyValueProxy(EnumItem item, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Enum, commonModelRegistry, metadata)
        {
            Item = item;
        }

        public EnumItem Item { get; }

        public override string AsString()
        {
            return Item?.Value ?? string.Empty;
        }
    }
}
