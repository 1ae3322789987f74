// Stand-in for the catalogue engine: IBinaryPropertyDefinition, the binary property definition contract of the property model (BaseProperties.BinaryProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties
{
    public interface IBinaryPropertyDefinition : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IAbleToHaveName, IAbsoluteCodeableApiObject, IBaseGroupMember, ICodeableApiObject, IPropertyDefinition, IPropertyQualifier, IModelObject
    {
    }
}
