// Stand-in for the catalogue engine: IEnumIntPropertyValue, the enum int property value contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntPropertyValue : IEnumWithDescriptionPropertyValue, IModelObject
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem Value { get; }
    }
}
