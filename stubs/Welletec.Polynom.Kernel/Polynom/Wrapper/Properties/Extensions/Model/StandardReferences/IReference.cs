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
    public interface IReference : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveIcon, IAbleToHaveId, IAbleToHaveName, ILocateableApiObject, IPropertyOwnerScope, IStructureItem, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable
    {
        Guid Id { get; }

        string Name { get; set; }

        int IconCode { get; set; }

        IDocumentCatalog DocumentCatalog { get; }

        void CreateDocumentCatalog(Guid arg0);

        IViewpointCatalog ViewpointCatalog { get; }

        void CreateViewpointCatalog(Guid arg0);

        void EnsureRoleEntry(IReferenceEntry wrapperReferenceEntry);

        void DeleteReferenceEntry(IReferenceEntry wrapperReferenceEntry);

        ICatalog CreateCatalog(Guid arg0, string name);

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference Copy(string nameOfTheCopy, ClassificationCopyingOptions arg1);

        IModelCollection<IReferenceEntry> Entries { get; }

        IModelCollection<ICatalog> Catalogs { get; }

        string GetDefaultLocation();
    }
}
