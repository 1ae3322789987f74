// Stand-in for the catalogue engine: IGuidPropertyDefinition, the guid property definition contract of the property model (BaseProperties.GuidProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties
{
    public interface IGuidPropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
