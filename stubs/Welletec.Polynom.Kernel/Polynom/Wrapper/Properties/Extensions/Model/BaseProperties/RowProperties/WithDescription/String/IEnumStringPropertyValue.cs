// Stand-in for the catalogue engine: IEnumStringPropertyValue, the enum string property value contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringPropertyValue : IEnumWithDescriptionPropertyValue, IModelObject
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem Value { get; }

        byte[] ToBytes();
    }
}
