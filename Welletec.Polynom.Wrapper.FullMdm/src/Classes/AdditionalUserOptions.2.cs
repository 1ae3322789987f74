/*
 * Exposes the restricted-list part of a wrapped user options object as an ApiObject. The
 * constructor stores the wrapped options, subscribes to them at domain priority, and sets the
 * identifier from the wrapped ObjectId. Every access casts
 * WrapperUserOptions.RestrictedListUserOptions to the properties-model interface. The two boolean
 * flags read and write through that cast object, and the collection member is built over its list.
 * Liveness and derived-value signing are forwarded to the wrapped options, and both tolerate a
 * null wrapped object.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System.ComponentModel;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal sealed class AdditionalUserOptions : ApiObject, IAdditionalUserOptions {
    private ICollectionWrappingMember<IUserOptionsForRestrictedList> _userOptionsForRestrictedListsMember;

    public AdditionalUserOptions(IUserOptions wrapperUserOptions, IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry) {
        WrapperUserOptions = wrapperUserOptions;
        MainPropertySubscriber.SubscribeTo(WrapperUserOptions, new SubscriptionInfo(SubscriptionPriority.Domain));
        if (Enum.TryParse(nameof(ObjectType.AdditionalUserOptions), out ObjectType objType)) {
            Identifier = new ApiObjectIdentifier(objType, WrapperUserOptions.ObjectId);
        }
    }

    /// <summary>
    /// The member is cached with `??=`, so it stays bound to the restricted-list options object
    /// seen on the first read.
    /// </summary>
    public IModelCollection<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists =>
        (_userOptionsForRestrictedListsMember ??=
            Registry.Factory
                .CreateCollectionMember<Properties.Extensions.Model.Security.IUserOptionsForRestrictedList,
                    IUserOptionsForRestrictedList>(
                    RestrictedListUserOptions.UserOptionsForRestrictedLists, this,
                    nameof(UserOptionsForRestrictedLists))).Collection;

    /// <summary>
    /// This is an explicit cast, so a value of another type throws InvalidCastException. A null
    /// value passes the cast and then fails on the first member access.
    /// </summary>
    private Properties.Extensions.Model.Security.IRestrictedListUserOptions RestrictedListUserOptions =>
        (Properties.Extensions.Model.Security.IRestrictedListUserOptions)WrapperUserOptions.RestrictedListUserOptions;

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsSuitableForAllRestrictedLists {
        // Both accessors go straight to the restricted-list options, with no change check or
        // logging.
        get => RestrictedListUserOptions.IsSuitableForAllRestrictedLists;
        set => RestrictedListUserOptions.IsSuitableForAllRestrictedLists = value;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsWithoutAllRestrictedLists {
        get => RestrictedListUserOptions.IsWithoutAllRestrictedLists;
        set => RestrictedListUserOptions.IsWithoutAllRestrictedLists = value;
    }

    public IUserOptions WrapperUserOptions { get; }

    /// <summary>
    /// The wrapped storage type is mapped to the API enum by EnumConverter.
    /// </summary>
    public override ObjectStorageType WrapperStorageType =>
        EnumConverter.ToObjectStorageType(WrapperUserOptions.StorageType);

    public override bool WrapperWriteAccess => WrapperUserOptions.WriteAccess;

    public override bool WrapperIsAlive() {
        // Returns false instead of throwing when no wrapped options are held.
        return WrapperUserOptions?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived() {
        // The base class signs its derived values first, then the wrapped options are signed if
        // present.
        base.WrapperSignAllDerived();
        WrapperUserOptions?.SignAllDerived();
    }
}
