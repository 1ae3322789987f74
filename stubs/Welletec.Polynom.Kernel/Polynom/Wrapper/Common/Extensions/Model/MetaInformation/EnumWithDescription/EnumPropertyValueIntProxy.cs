// Stand-in for the catalogue engine: a property value that is an item of an enumeration of int values with descriptions. Not the real engine.
using Welletec.Polynom.Common.Values.EnumWithDescription.Int;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription
{
    public class EnumPropertyValueIntProxy : PropertyValueProxy
    {
        public EnumPropertyValueIntProxy(IEnumIntItem item, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.EnumInt, commonModelRegistry, metadata)
        {
            Item = item;
        }

        public IEnumIntItem Item { get; }

        public override string AsString()
        {
            return Item?.ToString() ?? string.Empty;
        }
    }
}
