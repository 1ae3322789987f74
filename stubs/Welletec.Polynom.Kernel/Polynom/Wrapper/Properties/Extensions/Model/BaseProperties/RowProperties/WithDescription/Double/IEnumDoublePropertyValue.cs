// Stand-in for the catalogue engine: IEnumDoublePropertyValue, the enum double property value contract of the property model (BaseProperties.RowProperties.WithDescription.Double). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double
{
    public interface IEnumDoublePropertyValue : IEnumWithDescriptionPropertyValue, IModelObject
    {
        Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem Item { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem Value { get; }

        byte[] ToBytes();
    }
}
