/*
 * Exposes a user's option settings to the API by forwarding reads and writes to the wrapped
 * Security options object held in WrapperUserOptions. Scalar settings pass straight through, and
 * enum-typed ones are translated in both directions by Helpers.EnumConverter. Related objects such
 * as the favorites catalog, the notification options and the restricted-list options come from
 * Registry.Factory on each read. The Recent and StoredConditions collections and
 * AdditionalUserOptions are built on first access and then kept in private fields. New stored
 * conditions are created on the wrapped side through the search package registry and then wrapped
 * by the factory.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserOptions : ApiObject, IUserOptions
    {
        /// <summary>
        /// Stays null until Recent is first read; after that it holds the collection member, so
        /// later reads reuse it instead of asking the factory again.
        /// </summary>
        private ICollectionWrappingMember<IAbleToBeRecent> _recentMember;
        /// <summary>
        /// Backs StoredConditions with the same lazy pattern as _recentMember.
        /// </summary>
        private ICollectionWrappingMember<IStoredCondition> _storedConditionsMember;
        /// <summary>
        /// Holds the factory result for AdditionalUserOptions; because it is filled with ??=, a
        /// null result from the factory leads to another factory call on the next read.
        /// </summary>
        private IAdditionalUserOptions _additionalUserOptions;

        public UserOptions(Security.Extensions.Model.IUserOptions wrapperUserOptions, Registries.IFullMdmRegistry registry, Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // The wrapped object is stored first because the subscription and the identifier below
            // both read it through this property.
            WrapperUserOptions = wrapperUserOptions;
            MainPropertySubscriber.SubscribeTo(WrapperUserOptions);

            // The identifier is built only when "UserOptions" parses as an Enums.ObjectType
            // member; otherwise this constructor does not set Identifier.
            if (Enum.TryParse("UserOptions", out Enums.ObjectType objectTypeObject))
            {
                Identifier = new ApiObjectIdentifier(objectTypeObject, WrapperUserOptions.ObjectId);
            }
        }

        public Security.Extensions.Model.IUserOptions WrapperUserOptions { get; }

        /// <summary>
        /// Maps the wrapped object's storage type from its own enum to Enums.ObjectStorageType on
        /// every read.
        /// </summary>
        public override Enums.ObjectStorageType WrapperStorageType => Helpers.EnumConverter.ToObjectStorageType(WrapperUserOptions.StorageType);

        public override bool WrapperWriteAccess => WrapperUserOptions.WriteAccess;

        /// <summary>
        /// Hands tree building to the tree registry, passing the wrapped favorites catalog; options
        /// defaults to showing favorites.
        /// </summary>
        public IFavoritesTree GetFavoritesTree(Enums.FavoritesTreeOptions options = Enums.FavoritesTreeOptions.ShowFavorites) =>
                Registry.TreeRegistry.GetFavoritesTree(WrapperUserOptions.FavoritesCatalog, options);

        /// <summary>
        /// complexCondition and ownerScope must be non-null, and ownerScope's wrapped scope must be
        /// a Properties IOwnerScope, or the explicit cast throws InvalidCastException.
        /// </summary>
        public IStoredCondition CreateStoredCondition(string name, IComplexCondition complexCondition, IPropertyOwnerScope ownerScope)
        {
            // The condition is created on the wrapped side, owned by these wrapped user options,
            // and only then wrapped for the API by the factory.
            var wrapperStoredCondition = Registry.PropertiesModelRegistry.SearchPackageRegistry.CreateStoredCondition(WrapperUserOptions,
                name, complexCondition.WrapperComplexCondition, (Properties.Extensions.Model.Scopes.IOwnerScope)ownerScope.WrapperPropertyOwnerScope);

            return Registry.Factory.CreateStoredCondition(wrapperStoredCondition);
        }

        /// <summary>
        /// Not cached: each read calls the factory again, and the as cast yields null when the
        /// result is not an IUserNotificationOptions.
        /// </summary>
        public IUserNotificationOptions UserNotificationOptions => Registry.Factory.Create(WrapperUserOptions.UserNotificationOptions) as IUserNotificationOptions;

        /// <summary>
        /// The attribute settings from here down are pass-through: each getter and setter goes
        /// straight to the wrapped options, and this class does no validation or caching of its
        /// own.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ViewApplicableOnly
        {
            get => WrapperUserOptions.ViewApplicableOnly;
            set => WrapperUserOptions.ViewApplicableOnly = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ObjectsAutoSave
        {
            get => WrapperUserOptions.ObjectsAutoSave;
            set => WrapperUserOptions.ObjectsAutoSave = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspAutoConjuration
        {
            get => WrapperUserOptions.IspAutoConjuration;
            set => WrapperUserOptions.IspAutoConjuration = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspAutoDimensionByGeometry
        {
            get => WrapperUserOptions.IspAutoDimensionByGeometry;
            set => WrapperUserOptions.IspAutoDimensionByGeometry = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspChangeMaterialMsg
        {
            get => WrapperUserOptions.IspChangeMaterialMsg;
            set => WrapperUserOptions.IspChangeMaterialMsg = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspRestoreSelect
        {
            get => WrapperUserOptions.IspRestoreSelect;
            set => WrapperUserOptions.IspRestoreSelect = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspPosLeader3D
        {
            get => WrapperUserOptions.IspPosLeader3D;
            set => WrapperUserOptions.IspPosLeader3D = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspCreateSpcObject
        {
            get => WrapperUserOptions.IspCreateSpcObject;
            set => WrapperUserOptions.IspCreateSpcObject = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspEditSpcObject
        {
            get => WrapperUserOptions.IspEditSpcObject;
            set => WrapperUserOptions.IspEditSpcObject = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspOpenAutoSize
        {
            get => WrapperUserOptions.IspOpenAutoSize;
            set => WrapperUserOptions.IspOpenAutoSize = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspSpcRefresh
        {
            get => WrapperUserOptions.IspSpcRefresh;
            set => WrapperUserOptions.IspSpcRefresh = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool OpenAllPartSizes
        {
            get => WrapperUserOptions.OpenAllPartSizes;
            set => WrapperUserOptions.OpenAllPartSizes = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string? IspStartUpLocation
        {
            get => WrapperUserOptions.IspStartUpLocation;
            set => WrapperUserOptions.IspStartUpLocation = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string? ImStartUpLocation
        {
            get => WrapperUserOptions.ImStartUpLocation;
            set => WrapperUserOptions.ImStartUpLocation = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImSelectionMethod
        {
            get => WrapperUserOptions.ImSelectionMethod;
            set => WrapperUserOptions.ImSelectionMethod = value;
        }

        /// <summary>
        /// Any int is passed on unchanged; this class does not check that the count is
        /// non-negative.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int ImLastSelectedMaxCount
        {
            get => WrapperUserOptions.ImLastSelectedMaxCount;
            set => WrapperUserOptions.ImLastSelectedMaxCount = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImDensityCheck
        {
            get => WrapperUserOptions.ImDensityCheck;
            set => WrapperUserOptions.ImDensityCheck = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImHatchCheck
        {
            get => WrapperUserOptions.ImHatchCheck;
            set => WrapperUserOptions.ImHatchCheck = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImLockStampEditing
        {
            get => WrapperUserOptions.ImLockStampEditing;
            set => WrapperUserOptions.ImLockStampEditing = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImShowMainWindow
        {
            get => WrapperUserOptions.ImShowMainWindow;
            set => WrapperUserOptions.ImShowMainWindow = value;
        }

        /// <summary>
        /// Enum-typed settings convert on both paths: the getter maps the wrapped value to the API
        /// enum, and the setter maps the API value back before storing it.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.ApplyColor ImApplyColor
        {
            get => Helpers.EnumConverter.ToApplyColor(WrapperUserOptions.ImApplyColor);
            set => WrapperUserOptions.ImApplyColor = Helpers.EnumConverter.FromApplyColor(value);
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.ColorHighlight ClientColorHighlight
        {
            get => Helpers.EnumConverter.ToColorHighlight(WrapperUserOptions.ClientColorHighlight);
            set => WrapperUserOptions.ClientColorHighlight = Helpers.EnumConverter.FromColorHighlight(value);
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.ColorTheme ClientColorTheme
        {
            get => Helpers.EnumConverter.ToColorTheme(WrapperUserOptions.ClientColorTheme);
            set => WrapperUserOptions.ClientColorTheme = Helpers.EnumConverter.FromColorTheme(value);
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.GroupDisplayMode DefaultGroupDisplayMode
        {
            get => Helpers.EnumConverter.ToGroupDisplayMode(WrapperUserOptions.DefaultGroupDisplayMode);
            set => WrapperUserOptions.DefaultGroupDisplayMode = Helpers.EnumConverter.FromGroupDisplayMode(value);
        }

        /// <summary>
        /// Passed through unchanged like the other int setting; no range is enforced here.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int FastSearchStartSymbolsCount 
        { 
            get => WrapperUserOptions.FastSearchStartSymbolsCount; 
            set => WrapperUserOptions.FastSearchStartSymbolsCount = value; 
        }

        /// <summary>
        /// Not cached: every read asks the factory for a new wrapper, and the as cast gives null
        /// when the result is not an IFavoritesCatalog.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFavoritesCatalog FavoritesCatalog => Registry.Factory.Create(WrapperUserOptions.FavoritesCatalog) as IFavoritesCatalog;

        /// <summary>
        /// The first read creates a collection member over WrapperUserOptions.Recent, with this
        /// object as its owner, and stores it; later reads return the stored member's collection.
        /// </summary>
        public IModelCollection<IAbleToBeRecent> Recent => _recentMember?.Collection ?? (_recentMember = Registry.Factory.CreateCollectionMember(
            WrapperUserOptions.Recent, this)).Collection;

        /// <summary>
        /// Works the same way as Recent, over the wrapped StoredConditions.
        /// </summary>
        public IModelCollection<IStoredCondition> StoredConditions => _storedConditionsMember?.Collection ?? (_storedConditionsMember = Registry.Factory.CreateCollectionMember(
            WrapperUserOptions.StoredConditions, this)).Collection;

        /// <summary>
        /// The ?. operator means a null argument reaches the wrapped PushRecent or RemoveRecent as
        /// null rather than throwing here; otherwise the wrapped recent item is what gets pushed or
        /// removed.
        /// </summary>
        public void PushRecent(IAbleToBeRecent ableToBeRecent) => WrapperUserOptions.PushRecent(ableToBeRecent?.WrapperAbleToBeRecent);
        public bool RemoveRecent(IAbleToBeRecent ableToBeRecent) => WrapperUserOptions.RemoveRecent(ableToBeRecent?.WrapperAbleToBeRecent);

        /// <summary>
        /// Created once by the factory from the wrapped options and then kept in
        /// _additionalUserOptions.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public IAdditionalUserOptions AdditionalUserOptions => _additionalUserOptions ??= Registry.Factory.CreateAdditionalUserOptions(WrapperUserOptions);

        /// <summary>
        /// Like FavoritesCatalog, this is rebuilt through the factory on every read and is null
        /// when the result is not an IRestrictedListUserOptions.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IRestrictedListUserOptions RestrictedListUserOptions => Registry.Factory.Create(WrapperUserOptions.RestrictedListUserOptions) as IRestrictedListUserOptions;

        public bool ViewGroupsWithElementsOnly
        {
            get => WrapperUserOptions.ViewGroupsWithElementsOnly;
            set => WrapperUserOptions.ViewGroupsWithElementsOnly = value;
        }

        /// <summary>
        /// Reports false rather than throwing when no wrapped object is held.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return WrapperUserOptions?.IsAlive ?? false;
        }

        /// <summary>
        /// The base marking runs first, then the wrapped options are signed; the wrapped call is
        /// skipped when WrapperUserOptions is null.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperUserOptions?.SignAllDerived();
        }
    }
}
