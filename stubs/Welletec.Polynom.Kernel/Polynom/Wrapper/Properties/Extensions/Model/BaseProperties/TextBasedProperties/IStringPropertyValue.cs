// Stand-in for the catalogue engine: IStringPropertyValue, the string property value contract of the property model (BaseProperties.TextBasedProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties
{
    public interface IStringPropertyValue : IPropertyValue, IModelObject
    {
        string Value { get; }
    }
}
