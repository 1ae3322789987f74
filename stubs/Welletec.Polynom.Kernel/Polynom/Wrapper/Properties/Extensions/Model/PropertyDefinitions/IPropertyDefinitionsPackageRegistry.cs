// Stand-in for the catalogue engine: IPropertyDefinitionsPackageRegistry, the property definitions package registry contract of the property model (PropertyDefinitions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropertyDefinitionsPackageRegistry
    {
        IPropertyDefinition CodePropDef { get; }

        IPropertyDefinition ElementFactoryCodePropDef { get; }
    }
}
