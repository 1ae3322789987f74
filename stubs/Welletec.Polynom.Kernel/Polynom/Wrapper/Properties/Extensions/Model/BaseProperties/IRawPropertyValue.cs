// Stand-in for the catalogue engine: IRawPropertyValue, the raw property value contract of the property model (BaseProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties
{
    public interface IRawPropertyValue : IPropertyValue, IModelObject
    {
        byte[] Value { get; }

        byte[] ToBytes();
    }
}
