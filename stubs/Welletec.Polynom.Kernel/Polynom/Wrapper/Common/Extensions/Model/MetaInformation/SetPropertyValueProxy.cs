// Stand-in for the catalogue engine: a property value that is a set of enumeration items. Not the real engine.
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class SetPropertyValueProxy : PropertyValueProxy
    {
        public SetPropertyValueProxy(IList<EnumItem> setItems, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Set, commonModelRegistry, metadata)
        {
            SetItems = setItems ?? new List<EnumItem>();
        }

        public IList<EnumItem> SetItems { get; }

        public override string AsString()
        {
            return string.Join(";", SetItems.Select(item => item.Value));
        }
    }
}
