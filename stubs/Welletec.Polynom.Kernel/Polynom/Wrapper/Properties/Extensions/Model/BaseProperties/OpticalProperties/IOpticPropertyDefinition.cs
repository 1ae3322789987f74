// Stand-in for the catalogue engine: IOpticPropertyDefinition, the optic property definition contract of the property model (BaseProperties.OpticalProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties
{
    public interface IOpticPropertyDefinition : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IAbleToHaveName, IAbsoluteCodeableApiObject, IBaseGroupMember, ICodeableApiObject, IPropertyDefinition, IPropertyQualifier, IModelObject
    {
    }
}
