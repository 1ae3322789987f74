// Stand-in for the catalogue engine: a property value that is an item of an enumeration of double values with descriptions. Not the real engine.
using Welletec.Polynom.Common.Values.EnumWithDescription.Double;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    public class EnumPropertyValueDoubleProxy : PropertyValueProxy
    {
        public EnumPropertyValueDoubleProxy(IEnumDoubleItem item, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.EnumDouble, commonModelRegistry, metadata)
        {
            Item = item;
        }

        public IEnumDoubleItem Item { get; }

        public override string AsString()
        {
            return Item?.ToString() ?? string.Empty;
        }
    }
}
