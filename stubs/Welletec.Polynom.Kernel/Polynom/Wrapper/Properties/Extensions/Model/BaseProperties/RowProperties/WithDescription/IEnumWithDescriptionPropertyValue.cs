// Stand-in for the catalogue engine: IEnumWithDescriptionPropertyValue, the enum with description property value contract of the property model (BaseProperties.RowProperties.WithDescription). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription
{
    public interface IEnumWithDescriptionPropertyValue : IPropertyValue, IModelObject
    {
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Item { get; }
    }
}
