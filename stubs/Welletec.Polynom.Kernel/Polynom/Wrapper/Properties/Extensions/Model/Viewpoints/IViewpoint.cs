// Stand-in for the catalogue engine: IViewpoint, the viewpoint contract of the property model (Viewpoints). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpoint : ILocateableApiObject, IPropertyOwner, IModelObject, IBaseGroupMember, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToBeRecent, ISerialNumberOwner, IAbleToHaveUniqueId, IAbleToBeFavorite
    {
        IViewpointGroup OwnerGroup { get; }

        string Name { get; set; }

        IContractRealization GetContractRealization(IContract contract);

        IClassificationItem LinkViewpointToClassificationItem(object element);

        IClassificationItem UnlinkViewpointFromClassificationItem(object element);

        string UniqueId { get; set; }


        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint CopyTo(IViewpointGroup viewpointGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options);

        IModelCollection<IElement> Elements { get; }

        ISerialNumbers SerialNumbers { get; }

        bool IsInFavorites { get; }

        void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber);

        string GetDefaultLocation();

        object MoveTo(IFavoritesStructureItem newOwner);

        bool CanMoveTo(IFavoritesStructureItem favoritesStructureItem);

        string GetElementFactoryLocation();
    }
}
