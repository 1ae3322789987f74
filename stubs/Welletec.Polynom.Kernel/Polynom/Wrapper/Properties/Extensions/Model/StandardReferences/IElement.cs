// Stand-in for the catalogue engine: IElement, the element contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IElement : ILocateableApiObject, IAbleToBeFavorite, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveUniqueId, IApplicableApiObject, IDocumentOwner, IGroupPropertyOwner, ILinkable, ISerialNumberOwner, IModelObject, IBaseGroupMember, IDeleteable, IAbleToBeRecent
    {
        IGroup OwnerGroup { get; }

        string Name { get; set; }

        IContractRealization GetActualContractRealization(IContract contract);


        string UniqueId { get; set; }

        IElement CopyTo(IGroup group, string nameOfTheCopy, ClassificationItemCopyingOptions options);

        IStringAttribute AddExtraLocation(string extraLocation);

        bool CanMoveTo(IGroup group);

        bool CanMoveTo(IFavoritesStructureItem target);

        ApplicabilityKind Applicability { get; set; }

        IModelCollection<IGroup> ParentGroups { get; }

        IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems { get; }

        IModelCollection<ILink> Links { get; }

        IModelCollection<IViewpoint> Viewpoints { get; }

        IModelCollection<ILinkDefinitionEnd> AvailableLinkDefinitionEndsForCompatibilitySearch { get; }

        IModelCollection<IStringAttribute> ExtraLocations { get; }

        ISerialNumbers SerialNumbers { get; }

        bool IsInFavorites { get; }

        string GetDefaultLocation();

        void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber);

        object MoveTo(IFavoritesStructureItem targetGroup);

        ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd);

        string GetElementFactoryLocation();
    }
}
