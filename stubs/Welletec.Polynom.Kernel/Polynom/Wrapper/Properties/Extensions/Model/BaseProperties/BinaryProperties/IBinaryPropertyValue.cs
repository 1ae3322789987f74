// Stand-in for the catalogue engine: IBinaryPropertyValue, the binary property value contract of the property model (BaseProperties.BinaryProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties
{
    public interface IBinaryPropertyValue : IPropertyValue, IRawPropertyValue, IModelObject
    {
    }
}
