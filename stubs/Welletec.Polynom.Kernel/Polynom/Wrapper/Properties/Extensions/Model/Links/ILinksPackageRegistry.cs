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

        object GetLinkDefinitionByAbsoluteCode(string absoluteCode);

        object GetLinkDefinitionEndByAbsoluteCode(string absoluteCode);

        object GetLinkDefinitionByCode(string code);

        object GetLinkDefinitionEndByCode(string code);

        ILinkDefinition CreateLinkDefinition(ILinkDefGroup WrapperLinkDefGroup);

        ILinkDefinition CreateLinkDefinition(Guid arg0, ILinkDefGroup WrapperLinkDefGroup);

        void CreateLinkDefinitionEnd(object linkDefinition, string sourceName, string SourceEndReferenceName, LinkDefinitionEndMultiplicity? arg3);

        void CreateLinkDefinitionEnd(Guid arg0, object linkDefinition, string sourceName, LinkDefinitionEndMultiplicity? arg3, string SourceEndReferenceName);
    }
}
