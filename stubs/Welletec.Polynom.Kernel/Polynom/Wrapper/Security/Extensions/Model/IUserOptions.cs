// Stand-in for the catalogue engine: the options of a user. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using Welletec.Polynom.Wrapper.Security;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Conditions;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IUserOptions : IModelObject
    {
        ColorHighlight ClientColorHighlight { get; set; }

        ColorTheme ClientColorTheme { get; set; }

        GroupDisplayMode DefaultGroupDisplayMode { get; set; }

        int FastSearchStartSymbolsCount { get; set; }

        IFavoritesCatalogFromSecurity FavoritesCatalog { get; }

        ApplyColor ImApplyColor { get; set; }

        bool ImDensityCheck { get; set; }

        bool ImHatchCheck { get; set; }

        int ImLastSelectedMaxCount { get; set; }

        bool ImLockStampEditing { get; set; }

        bool ImSelectionMethod { get; set; }

        bool ImShowMainWindow { get; set; }

        string ImStartUpLocation { get; set; }

        bool IspAutoConjuration { get; set; }

        bool IspAutoDimensionByGeometry { get; set; }

        bool IspChangeMaterialMsg { get; set; }

        bool IspCreateSpcObject { get; set; }

        bool IspEditSpcObject { get; set; }

        bool IspOpenAutoSize { get; set; }

        bool IspPosLeader3D { get; set; }

        bool IspRestoreSelect { get; set; }

        bool IspSpcRefresh { get; set; }

        string IspStartUpLocation { get; set; }

        bool ObjectsAutoSave { get; set; }

        bool OpenAllPartSizes { get; set; }

        void PushRecent(IAbleToBeRecent ableToBeRecent);

        IModelCollection<IAbleToBeRecent> Recent { get; }

        bool RemoveRecent(IAbleToBeRecent ableToBeRecent);

        IRestrictedListUserOptions RestrictedListUserOptions { get; }

        IModelCollection<IStoredConditionFromSecurity> StoredConditions { get; }

        IUserNotificationOptions UserNotificationOptions { get; }

        bool ViewApplicableOnly { get; set; }

        bool ViewGroupsWithElementsOnly { get; set; }
    }
}
