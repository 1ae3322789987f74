// Stand-in for the catalogue engine: ILinkDefCatalog, the link def catalog contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog, ILinkDefGroupOwner
    {
        ILinkDefGroup CreateLinkDefinitionCatalogNode(string name);

        ILinkDefGroup CreateLinkDefinitionCatalogNode(Guid id, string name);

        IModelCollection<ILinkDefGroup> LinkDefGroups { get; }
    }
}
