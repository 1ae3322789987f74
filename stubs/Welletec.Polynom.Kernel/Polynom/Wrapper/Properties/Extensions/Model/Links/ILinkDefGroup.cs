// Stand-in for the catalogue engine: ILinkDefGroup, the link def group contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefGroup : IBaseGroup, ILinkDefGroupOwner, IModelObject, IDeleteable, ILocateableApiObject
    {
        string Name { get; }

        ILinkDefGroup CreateLinkDefinitionCatalogNode(string name);

        ILinkDefGroup CreateLinkDefinitionCatalogNode(Guid id, string name);

        bool CanMoveTo(IBaseGroup baseGroup);

        void MoveTo(IBaseGroup baseGroup);

        IGroup ParentGroup { get; }

        ICatalog DefinitionCatalog { get; }

        IModelCollection<ILinkDefGroup> LinkDefGroups { get; }

        IModelCollection<ILinkDefinition> LinkDefinitions { get; }
    }
}
