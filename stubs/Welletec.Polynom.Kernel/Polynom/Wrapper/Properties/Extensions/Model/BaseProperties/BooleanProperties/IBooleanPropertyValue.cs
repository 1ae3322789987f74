// Stand-in for the catalogue engine: IBooleanPropertyValue, the boolean property value contract of the property model (BaseProperties.BooleanProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties
{
    public interface IBooleanPropertyValue : IPropertyValue, IModelObject
    {
        bool Value { get; }

        byte[] ToBytes();
    }
}
