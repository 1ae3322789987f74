// Stand-in for the catalogue engine: IMdmManager, the mdm manager contract of the property model (root). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model
{
    public interface IMdmManager
    {
        bool CanChangeType(IPropertyDefinition propertyDefinition, PropertyDefinitionType propertyDefinitionType);

        PropertyDefinitions.IPropertyDefinition ChangeType(IPropertyDefinition propertyDefinition, PropertyDefinitionType propertyDefinitionType);
    }
}
