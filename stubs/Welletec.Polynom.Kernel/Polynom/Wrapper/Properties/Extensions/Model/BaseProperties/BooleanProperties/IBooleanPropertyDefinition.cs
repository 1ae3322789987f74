// Stand-in for the catalogue engine: IBooleanPropertyDefinition, the boolean property definition contract of the property model (BaseProperties.BooleanProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties
{
    public interface IBooleanPropertyDefinition : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IAbleToHaveName, IAbsoluteCodeableApiObject, IBaseGroupMember, ICodeableApiObject, IPropertyDefinition, IPropertyQualifier, IModelObject
    {
    }
}
