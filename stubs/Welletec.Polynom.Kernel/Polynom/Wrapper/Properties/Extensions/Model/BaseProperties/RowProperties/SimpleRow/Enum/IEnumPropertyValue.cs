// Stand-in for the catalogue engine: IEnumPropertyValue, the enum property value contract of the property model (BaseProperties.RowProperties.SimpleRow.Enum). Not the real engine.
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum
{
    public interface IEnumPropertyValue : IPropertyValue, IModelObject
    {
        string Value { get; }

        byte[] ToBytes();

        EnumItem Item { get; }
    }
}
