// Stand-in for the catalogue engine: ILinksPackageRegistry, the links package registry contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinksPackageRegistry
    {
        ILinkDefinition PartLibMaterialLink { get; }

        ILinkDefinition ProductManufacturerLink { get; }

        ILinkDefinition SpecificationObjectSettingsTemplate { get; }

        ILinkDefinition ConsistOfLink { get; }

        ILinkDefCatalog LinkDefCatalog { get; }

        IModelCollection<ILinkDefinition> AllLinkDefinitions { get; }

        ILinkDefinition GetLinkDefinitionByAbsoluteCode(string absoluteCode);

        ILinkDefinitionEnd GetLinkDefinitionEndByAbsoluteCode(string absoluteCode);

        ILinkDefinition GetLinkDefinitionByCode(string code);

        ILinkDefinitionEnd GetLinkDefinitionEndByCode(string code);

        ILinkDefinition CreateLinkDefinition(ILinkDefGroup linkDefGroup);

        ILinkDefinition CreateLinkDefinition(Guid id, ILinkDefGroup linkDefGroup);

        ILinkDefinitionEnd CreateLinkDefinitionEnd(ILinkDefinition linkDefinition, string name, string referenceName, LinkDefinitionEndMultiplicity? multiplicity);

        ILinkDefinitionEnd CreateLinkDefinitionEnd(Guid id, ILinkDefinition linkDefinition, string name, LinkDefinitionEndMultiplicity? multiplicity, string referenceName);
    }
}
