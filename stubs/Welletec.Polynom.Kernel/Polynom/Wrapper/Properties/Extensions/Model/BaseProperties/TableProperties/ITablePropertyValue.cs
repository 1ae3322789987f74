// Stand-in for the catalogue engine: ITablePropertyValue, the table property value contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValue
    {
        IPropertyValueOwner Owner { get; }
    }
}
