// Stand-in for the catalogue engine: a property value that is an item of an enumeration of string values with descriptions. Not the real engine.
using Welletec.Polynom.Common.Values.EnumWithDescription.String;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    public class EnumPropertyValueStringProxy : PropertyValueProxy
    {
        public EnumPropertyValueStringProxy(IEnumStringItem item, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.EnumString, commonModelRegistry, metadata)
        {
            Item = item;
        }

        public IEnumStringItem Item { get; }

        public override string AsString()
        {
            return Item?.ToString() ?? string.Empty;
        }
    }
}
