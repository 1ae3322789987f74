// Stand-in for the catalogue engine: IDateTimePropertyDefinition, the date time property definition contract of the property model (BaseProperties.DateTimeProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties
{
    public interface IDateTimePropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
