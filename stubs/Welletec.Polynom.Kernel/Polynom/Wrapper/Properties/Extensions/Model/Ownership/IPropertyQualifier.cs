// Stand-in for the catalogue engine: IPropertyQualifier, the property qualifier contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyQualifier : IAbleToHaveId, IModelObject
    {
        IPropertyDefinition GetPropDef();

        PropertyDefinitionType Type { get; }
    }
}
