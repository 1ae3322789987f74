// Stand-in for the catalogue engine: IRtfPropertyDefinition, the rtf property definition contract of the property model (BaseProperties.TextBasedProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties
{
    public interface IRtfPropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
