// Stand-in for the catalogue engine: a property value that is an item of an enumeration of bool values with descriptions. Not the real engine.
using Welletec.Polynom.Common.Values.EnumWithDescription.Bool;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    public class EnumPropertyValueBoolProxy : PropertyValueProxy
    {
        public EnumPropertyValueBoolProxy(IEnumBoolItem item, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.EnumBool, commonModelRegistry, metadata)
        {
            Item = item;
        }

        public IEnumBoolItem Item { get; }

        public override string AsString()
        {
            return Item?.ToString() ?? string.Empty;
        }
    }
}
