// Stand-in for the catalogue engine: IIntegerPropertyValue, the integer property value contract of the property model (BaseProperties.NumericProperties.IntegerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties
{
    public interface IIntegerPropertyValue : IPropertyValue, IModelObject
    {
        int Value { get; }
    }
}
