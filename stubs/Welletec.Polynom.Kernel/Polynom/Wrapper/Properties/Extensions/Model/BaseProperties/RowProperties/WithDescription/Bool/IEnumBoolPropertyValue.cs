// Stand-in for the catalogue engine: IEnumBoolPropertyValue, the enum bool property value contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolPropertyValue : IEnumWithDescriptionPropertyValue, IModelObject
    {
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Item { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem Value { get; }

        byte[] ToBytes();
    }
}
