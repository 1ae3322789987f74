// Stand-in for the catalogue engine: ILinkDefCatalog, the link def catalog contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefCatalog : ILocateableApiObject, IBaseCatalog, ILinkDefGroupOwner
    {
        ILinkDefGroup CreateLinkDefinitionCatalogNode(string name);

        ILinkDefGroup CreateLinkDefinitionCatalogNode(Guid id, string name);

        IModelCollection<ILinkDefGroup> LinkDefGroups { get; }
    }
}
