// Stand-in for the catalogue engine: IPropDefCatalog, the prop def catalog contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropDefCatalog : IAbleToHaveId, IAbleToHaveName, IBaseCatalog, IBaseGroupOwner, ILocateableApiObject, IPropDefGroupOwner, IModelObject
    {
        IPropDefGroup CreatePropertyDefinitionCatalogNode(string name);

        IPropDefGroup CreatePropertyDefinitionCatalogNode(Guid id, string name);

        IModelCollection<IPropDefGroup> PropDefGroups { get; }
    }
}
