// Stand-in for the catalogue engine: IDateTimePropertyValue, the date time property value contract of the property model (BaseProperties.DateTimeProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties
{
    public interface IDateTimePropertyValue : IPropertyValue, IModelObject
    {
        DateTime Value { get; }

        bool UseTime { get; }

        byte[] ToBytes();
    }
}
