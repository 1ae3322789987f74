// Stand-in for the catalogue engine: IDocumentCatalog, the document catalog contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentCatalog : IDocumentGroupOwner, ILocateableApiObject, IMultiCatalog, IPropertyOwnerScope, IModelObject, IBaseGroupOwner, IAbleToHaveChangeableName, IDeleteable, ICatalogWithSecurity, IStructureItemWithSecurity, IStructureItemWithTableSettings, IAbleToHaveClassId, IConceptAppointer, IStructureItem
    {
        IReference Reference { get; }

        string Name { get; }

        IDocumentGroup CreateDocumentCatalogNode(string name);

        IDocumentGroup CreateDocumentCatalogNode(Guid id, string name);

        IModelCollection<IDocumentGroup> DocumentGroups { get; }

        bool Contains(IPropertyOwner propertyOwner);


    }
}
