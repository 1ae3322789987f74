// Stand-in for the catalogue engine: IDocument, the document contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocument : IAbleToBeFavorite, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveUniqueId, IApplicableApiObject, IFilesOwner, IGroupPropertyOwner, ILocateableApiObject, ISerialNumberOwner, IModelObject, IBaseGroupMember, IDeleteable, IAbleToBeRecent
    {
        IDocumentGroup OwnerGroup { get; }

        string Name { get; set; }

        IContractRealization GetContractRealization(IContract contract);

        object LinkDocumentToOwner(object documentOwner);

        bool UnlinkDocumentFromOwner(object documentOwner);


        DateTime CreationDate { get; set; }

        string UniqueId { get; set; }

        string Designation { get; set; }

        bool CanMoveTo(IDocumentGroup documentGroup);

        bool CanMoveTo(IFavoritesStructureItem target);

        ApplicabilityKind Applicability { get; set; }

        IModelCollection<IElement> Elements { get; }

        IModelCollection<IDocumentOwner> DocumentOwners { get; }

        IModelCollection<IGroup> ParentGroups { get; }

        IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems { get; }

        IModelCollection<IFile> Files { get; }

        ISerialNumbers SerialNumbers { get; }

        bool IsInFavorites { get; }

        void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber);

        string GetDefaultLocation();

        object MoveTo(IFavoritesStructureItem newCatalog);
    }
}
