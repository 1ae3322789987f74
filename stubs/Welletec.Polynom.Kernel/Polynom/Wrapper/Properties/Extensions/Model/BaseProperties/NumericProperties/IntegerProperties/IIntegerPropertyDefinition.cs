// Stand-in for the catalogue engine: IIntegerPropertyDefinition, the integer property definition contract of the property model (BaseProperties.NumericProperties.IntegerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties
{
    public interface IIntegerPropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
