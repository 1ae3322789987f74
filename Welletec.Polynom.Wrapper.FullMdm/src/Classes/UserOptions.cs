/*
 * Wraps a security-model user options object, held in WrapperUserOptions, as the FullMdm
 * IUserOptions API object. The constructor stores the wrapper, subscribes to its property changes
 * and builds the identifier. Most settings read and write the wrapper directly, and enum settings
 * are converted on every access. Related objects are wrapped by the registry factory on each read.
 * The Recent and StoredConditions collection wrappers are cached in soft references, and
 * AdditionalUserOptions is cached in a plain field. Liveness, storage type, write access and
 * derived-signing are all forwarded to the wrapper.
 */
using System;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserOptions : ApiObject, IUserOptions
    {
        /// <summary>
        /// Cache slot for the Recent collection wrapper; it is passed by ref to
        /// EnsureCollectionMember, which fills it on first access of Recent.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IAbleToBeRecent>> _recentMember;
        /// <summary>
        /// Cache slot for the StoredConditions collection wrapper, filled the same way through
        /// EnsureCollectionMember with the StoredConditions member name.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IStoredCondition>> _storedConditionsMember;
        /// <summary>
        /// Strong cache for AdditionalUserOptions: it stays null until the property is first read,
        /// then holds the factory-created object for the lifetime of this instance.
        /// </summary>
        private IAdditionalUserOptions _additionalUserOptions;
        
        /// <summary>
        /// The base constructor receives the subscription manager, id mapper and registry first, so
        /// Registry and MainPropertySubscriber are usable in the body below.
        /// </summary>
        public UserOptions(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions wrapperUserOptions, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned before the next two lines, because both the subscription and the
            // identifier read WrapperUserOptions.
            this.WrapperUserOptions = wrapperUserOptions;
            // Subscribes to the wrapper's property changes with a fresh SubscriptionInfo in
            // External mode, so wrapper changes can reach subscribers of this API object.
            MainPropertySubscriber.SubscribeTo(this.WrapperUserOptions, new SubscriptionInfo(), SubscriptionMode.External);
            // The object type is parsed from a literal name. If ObjectType has no member
            // "UserOptions", TryParse returns false and Identifier is left unset instead of
            // throwing.
            if (Enum.TryParse<ObjectType>("UserOptions", out var type))
                this.Identifier = new ApiObjectIdentifier(type, this.WrapperUserOptions.ObjectId);
        }

        /// <inheritdoc />
        public IFavoritesTree GetFavoritesTree(
          FavoritesTreeOptions options = FavoritesTreeOptions.ShowFavorites)
        {
            // The tree is built from the wrapper's FavoritesCatalog, not from the wrapped
            // FavoritesCatalog property. If the caller omits options, ShowFavorites is used.
            return this.Registry.TreeRegistry.GetFavoritesTree(this.WrapperUserOptions.FavoritesCatalog, options);
        }

        
        /// <inheritdoc />
        public IStoredCondition CreateStoredCondition(
          string name,
          IComplexCondition complexCondition,
          IPropertyOwnerScope ownerScope)
        {
            // Each API argument is swapped for its wrapper-level counterpart before the search
            // package creates the condition. A null complexCondition or ownerScope throws
            // NullReferenceException here. A scope whose wrapper is not a Properties-model
            // IOwnerScope throws InvalidCastException from the cast.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IStoredCondition storedCondition = this.Registry.PropertiesModelRegistry.SearchPackageRegistry.CreateStoredCondition(this.WrapperUserOptions, name, complexCondition.WrapperComplexCondition, (Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope)ownerScope.WrapperPropertyOwnerScope);
            // The wrapper-level stored condition returned above is turned back into an API object
            // by the factory, so callers never see the wrapper type.
            return this.Registry.Factory.CreateStoredCondition(storedCondition);
        }

        /// <inheritdoc />
        public IUserNotificationOptions UserNotificationOptions => this.Registry.Factory.Create(this.WrapperUserOptions.UserNotificationOptions) as IUserNotificationOptions;

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ViewApplicableOnly
        {
            // Pass-through with no local copy: every read and write goes to the wrapper, so a
            // value changed there is seen here at once.
            get => this.WrapperUserOptions.ViewApplicableOnly;
            set => this.WrapperUserOptions.ViewApplicableOnly = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ObjectsAutoSave
        {
            get => this.WrapperUserOptions.ObjectsAutoSave;
            set => this.WrapperUserOptions.ObjectsAutoSave = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspAutoConjuration
        {
            // Same direct delegation as the other flags; the setter does no validation or change
            // check of its own.
            get => this.WrapperUserOptions.IspAutoConjuration;
            set => this.WrapperUserOptions.IspAutoConjuration = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspAutoDimensionByGeometry
        {
            get => this.WrapperUserOptions.IspAutoDimensionByGeometry;
            set => this.WrapperUserOptions.IspAutoDimensionByGeometry = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspChangeMaterialMsg
        {
            get => this.WrapperUserOptions.IspChangeMaterialMsg;
            set => this.WrapperUserOptions.IspChangeMaterialMsg = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspRestoreSelect
        {
            get => this.WrapperUserOptions.IspRestoreSelect;
            set => this.WrapperUserOptions.IspRestoreSelect = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspPosLeader3D
        {
            // Stored only in the wrapper, so writing through either this object or the wrapper
            // gives the same result.
            get => this.WrapperUserOptions.IspPosLeader3D;
            set => this.WrapperUserOptions.IspPosLeader3D = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspCreateSpcObject
        {
            get => this.WrapperUserOptions.IspCreateSpcObject;
            set => this.WrapperUserOptions.IspCreateSpcObject = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspEditSpcObject
        {
            get => this.WrapperUserOptions.IspEditSpcObject;
            set => this.WrapperUserOptions.IspEditSpcObject = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspOpenAutoSize
        {
            get => this.WrapperUserOptions.IspOpenAutoSize;
            set => this.WrapperUserOptions.IspOpenAutoSize = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IspSpcRefresh
        {
            get => this.WrapperUserOptions.IspSpcRefresh;
            set => this.WrapperUserOptions.IspSpcRefresh = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool OpenAllPartSizes
        {
            get => this.WrapperUserOptions.OpenAllPartSizes;
            set => this.WrapperUserOptions.OpenAllPartSizes = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public string IspStartUpLocation
        {
            // The string is passed through unchanged; null or empty values reach the wrapper as
            // given.
            get => this.WrapperUserOptions.IspStartUpLocation;
            set => this.WrapperUserOptions.IspStartUpLocation = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public string ImStartUpLocation
        {
            get => this.WrapperUserOptions.ImStartUpLocation;
            set => this.WrapperUserOptions.ImStartUpLocation = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImSelectionMethod
        {
            get => this.WrapperUserOptions.ImSelectionMethod;
            set => this.WrapperUserOptions.ImSelectionMethod = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public int ImLastSelectedMaxCount
        {
            // No range check here: a negative or zero count is written to the wrapper exactly as
            // passed.
            get => this.WrapperUserOptions.ImLastSelectedMaxCount;
            set => this.WrapperUserOptions.ImLastSelectedMaxCount = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImDensityCheck
        {
            get => this.WrapperUserOptions.ImDensityCheck;
            set => this.WrapperUserOptions.ImDensityCheck = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImHatchCheck
        {
            get => this.WrapperUserOptions.ImHatchCheck;
            set => this.WrapperUserOptions.ImHatchCheck = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImLockStampEditing
        {
            get => this.WrapperUserOptions.ImLockStampEditing;
            set => this.WrapperUserOptions.ImLockStampEditing = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool ImShowMainWindow
        {
            get => this.WrapperUserOptions.ImShowMainWindow;
            set => this.WrapperUserOptions.ImShowMainWindow = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public ApplyColor ImApplyColor
        {
            // The wrapper and API use separate enum types. ToApplyColor and FromApplyColor convert
            // between them on every get and set, so nothing converted is cached.
            get => this.WrapperUserOptions.ImApplyColor.ToApplyColor();
            set => this.WrapperUserOptions.ImApplyColor = value.FromApplyColor();
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public ColorHighlight ClientColorHighlight
        {
            // The same two-way conversion pattern, using the ToColorHighlight and
            // FromColorHighlight extension helpers.
            get => this.WrapperUserOptions.ClientColorHighlight.ToColorHighlight();
            set => this.WrapperUserOptions.ClientColorHighlight = value.FromColorHighlight();
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public ColorTheme ClientColorTheme
        {
            // The theme is converted from the wrapper enum on each read; a set converts back with
            // FromColorTheme before storing it.
            get => this.WrapperUserOptions.ClientColorTheme.ToColorTheme();
            set => this.WrapperUserOptions.ClientColorTheme = value.FromColorTheme();
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public GroupDisplayMode DefaultGroupDisplayMode
        {
            // The display mode is mapped between the wrapper and API enums on both read and write.
            get => this.WrapperUserOptions.DefaultGroupDisplayMode.ToGroupDisplayMode();
            set => this.WrapperUserOptions.DefaultGroupDisplayMode = value.FromGroupDisplayMode();
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public int FastSearchStartSymbolsCount
        {
            // An int pass-through; like ImLastSelectedMaxCount, any bounds are left to the
            // wrapper.
            get => this.WrapperUserOptions.FastSearchStartSymbolsCount;
            set => this.WrapperUserOptions.FastSearchStartSymbolsCount = value;
        }

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Role)]
        public IFavoritesCatalog FavoritesCatalog => this.Registry.Factory.Create(this.WrapperUserOptions.FavoritesCatalog) as IFavoritesCatalog;

        
        /// <inheritdoc />
        public IModelCollection<IAbleToBeRecent> Recent => this.Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent, IAbleToBeRecent>(ref this._recentMember, this.WrapperUserOptions.Recent, this, nameof (Recent)).Collection;

        
        /// <inheritdoc />
        public IModelCollection<IStoredCondition> StoredConditions => this.Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.Conditions.IStoredConditionFromSecurity, IStoredCondition>(ref this._storedConditionsMember, this.WrapperUserOptions.StoredConditions, this, nameof (StoredConditions)).Collection;

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public IAdditionalUserOptions AdditionalUserOptions => this._additionalUserOptions ?? (this._additionalUserOptions = this.Registry.Factory.CreateAdditionalUserOptions(this.WrapperUserOptions));

        
        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions WrapperUserOptions { get; }

        
        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => this.WrapperUserOptions.StorageType.ToObjectStorageType();

        
        /// <inheritdoc />
        public override bool WrapperWriteAccess => this.WrapperUserOptions.WriteAccess;

        
        /// <inheritdoc />
        public void PushRecent(IAbleToBeRecent ableToBeRecent) => this.WrapperUserOptions.PushRecent(ableToBeRecent?.WrapperAbleToBeRecent);

        
        /// <inheritdoc />
        public bool RemoveRecent(IAbleToBeRecent ableToBeRecent) => this.WrapperUserOptions.RemoveRecent(ableToBeRecent?.WrapperAbleToBeRecent);

        
        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Role)]
        public IRestrictedListUserOptions RestrictedListUserOptions => this.Registry.Factory.Create(this.WrapperUserOptions.RestrictedListUserOptions) as IRestrictedListUserOptions;

        
        /// <inheritdoc />
        public bool ViewGroupsWithElementsOnly
        {
            // Direct pass-through; unlike the settings above, this property carries no
            // MetaMemberType attribute.
            get => this.WrapperUserOptions.ViewGroupsWithElementsOnly;
            set => this.WrapperUserOptions.ViewGroupsWithElementsOnly = value;
        }

        /// <inheritdoc />
        public override bool WrapperIsAlive() => this.WrapperUserOptions?.IsAlive ?? false;

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base class signs its own derived state first. The wrapper is then signed only if
            // it is not null, thanks to the null-conditional call.
            base.WrapperSignAllDerived();
            this.WrapperUserOptions?.SignAllDerived();
        }
    }
}
