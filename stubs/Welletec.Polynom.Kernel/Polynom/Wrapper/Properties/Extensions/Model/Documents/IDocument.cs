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

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocument : IAbleToBeFavorite, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveUniqueId, IApplicableApiObject, IFilesOwner, IGroupPropertyOwner, ILocateableApiObject, ISerialNumberOwner, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable
    {
        IDocumentGroup OwnerGroup { get; }

        string Name { get; }

        IContractRealization GetContractRealization(IContract contract);

        object LinkDocumentToOwner(object WrapperDocumentOwner);

        bool UnlinkDocumentFromOwner(object WrapperDocumentOwner);
    }
}
