// Stand-in for the catalogue engine: IPropertyValue, the property value contract of the property model (PropertyValues). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues
{
    public interface IPropertyValue : Ownership.IPropertyValue, IModelObject
    {
    }
}
