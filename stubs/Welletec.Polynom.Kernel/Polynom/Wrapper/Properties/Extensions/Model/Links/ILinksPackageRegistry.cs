// Stand-in for the catalogue engine: ILinksPackageRegistry, the links package registry contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinksPackageRegistry
    {
        ILink PartLibMaterialLink { get; }

        ILink ProductManufacturerLink { get; }

        object SpecificationObjectSettingsTemplate { get; }

        ILink ConsistOfLink { get; }

        ILinkDefCatalog LinkDefCatalog { get; }
    }
}
