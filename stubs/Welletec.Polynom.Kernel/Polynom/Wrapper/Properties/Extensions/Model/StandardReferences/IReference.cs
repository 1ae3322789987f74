// Stand-in for the catalogue engine: IReference, the reference contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IReference : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveIcon, IAbleToHaveId, IAbleToHaveName, ILocateableApiObject, IPropertyOwnerScope, IStructureItem, IModelObject, IDeleteable
    {
        Guid Id { get; }

        string Name { get; set; }

        int IconCode { get; set; }

        IDocumentCatalog DocumentCatalog { get; }

        void CreateDocumentCatalog(Guid id);

        IViewpointCatalog ViewpointCatalog { get; }

        void CreateViewpointCatalog(Guid id);

        void EnsureRoleEntry(IReferenceEntry referenceEntry);

        void DeleteReferenceEntry(IReferenceEntry referenceEntry);

        ICatalog CreateCatalog(Guid id, string name);

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference Copy(string nameOfTheCopy, ClassificationCopyingOptions classificationCopyingOptions);

        IModelCollection<IReferenceEntry> Entries { get; }

        IModelCollection<ICatalog> Catalogs { get; }

        string GetDefaultLocation();
    }
}
