// Stand-in for the catalogue engine: IPropDefGroup, the prop def group contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropDefGroup : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IAbleToHaveName, IBaseGroup, IBaseGroupOwner, ILocateableApiObject, IPropDefGroupOwner, IModelObject, IDeleteable
    {
        string Name { get; }

        IPropDefGroup CreatePropertyDefinitionCatalogNode(string name);

        IPropDefGroup CreatePropertyDefinitionCatalogNode(Guid id, string name);

        void MoveTo(IBaseGroup baseGroup);

        IGroup ParentGroup { get; }

        ICatalog Catalog { get; }

        bool CanMoveTo(IBaseGroup baseGroup);

        IModelCollection<IPropDefGroup> PropDefGroups { get; }

        IModelCollection<IPropertyDefinition> PropertyDefinitions { get; }
    }
}
