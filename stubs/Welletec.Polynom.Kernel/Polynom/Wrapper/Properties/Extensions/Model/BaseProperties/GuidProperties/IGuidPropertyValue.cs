// Stand-in for the catalogue engine: IGuidPropertyValue, the guid property value contract of the property model (BaseProperties.GuidProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties
{
    public interface IGuidPropertyValue : IPropertyValue, IModelObject
    {
        Guid Value { get; }

        byte[] ToBytes();
    }
}
