/*
 * Exposes a stored user from the security wrapper model as a FullMdm API object. Reads pass
 * straight through to WrapperUser. Most writes, and the role, password and delete operations, are
 * handed to UserLogger as a delegate together with the wrapper user, and the logger runs that
 * delegate to make the change. Each attribute setter first compares the current value with the new
 * one and makes no logger call when they are equal. Role, position and toast collections are built
 * by Registry.Factory on first access and cached in private fields. The constructor must finish
 * first, because it stores WrapperUser and builds the Identifier from its ObjectId.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class User : SecurityAccessSubject, IUser
    {
        /// <summary>
        /// The four collection members are created lazily by Roles, AllRoles, Positions and Toasts;
        /// each is null until its first read, and later reads return the same member's Collection.
        /// </summary>
        private ICollectionWrappingMember<IRole> _allRolesMember;
        private ICollectionWrappingMember<IPosition> _positionsMember;
        private ICollectionWrappingMember<IRole> _rolesMember;
        private ICollectionWrappingMember<IToastMessage> _toastsMember;

        public User(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser wrapperUser, IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(wrapperUser, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned before the subscription and the identifier are set up, since both read
            // WrapperUser.
            WrapperUser = wrapperUser;
            // Hooks the wrapper user into MainPropertySubscriber, which is inherited from the base
            // class.
            MainPropertySubscriber.SubscribeTo(WrapperUser);
            // The ObjectType value is looked up by its name; if the enum has no member named User,
            // TryParse returns false and this constructor leaves Identifier as it was.
            if (Enum.TryParse("User", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperUser.ObjectId);
        }

        /// <summary>
        /// Resolved through the registry on every access rather than stored in a field.
        /// </summary>
        private UserLogger UserLogger => Registry.EventLoggersSource.UserLogger;

        public override ObjectStorageType WrapperStorageType => WrapperUser.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperUser.WriteAccess;

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser WrapperUser { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Email
        {
            get => WrapperUser.Email;
            set
            {
                // Read through the getter, so the comparison uses the wrapper's current value;
                // setting "a@b" when Email is already "a@b" makes no logger call and writes
                // nothing.
                var oldValue = Email;
                var newValue = value;
                // The logger receives the delegate, the resource caption and both values; the
                // setter itself never assigns Email, so the write happens only when the logger
                // invokes the delegate on WrapperUser.
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing(
                        (coreUser, oldCoreValue, newCoreValue) => coreUser.Email = newCoreValue,
                        WrapperUser, StringResources.Email, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Im
        {
            get => WrapperUser.Im;
            set
            {
                var oldValue = Im;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.Im = newValue, WrapperUser,
                        StringResources.InstantMessagingService, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Phone
        {
            get => WrapperUser.Phone;
            set
            {
                var oldValue = Phone;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.Phone = newValue, WrapperUser,
                        StringResources.Phone, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public byte[] Photo
        {
            get => WrapperUser.Photo;
            set
            {
                var oldValue = Photo;
                var newValue = value;
                // For byte[] the != operator compares references, so a new array with identical
                // bytes still reaches the logger, while the same array instance is skipped; the
                // WithoutValues logging variant is used here instead of LogPropertyEditing.
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditingWithoutValues((user, _, newValue) => user.Photo = newValue,
                        WrapperUser, StringResources.Photo, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string AdditionalInfo
        {
            get => WrapperUser.AdditionalInfo;
            set
            {
                var oldValue = AdditionalInfo;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.AdditionalInfo = newValue, WrapperUser,
                        StringResources.AdditionalInfo, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Web
        {
            get => WrapperUser.Web;
            set
            {
                var oldValue = Web;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.Web = newValue, WrapperUser,
                        StringResources.WebSite, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string FirstName
        {
            get => WrapperUser.FirstName;
            set
            {
                var oldValue = FirstName;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.FirstName = newValue, WrapperUser,
                        StringResources.Name, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string LastName
        {
            get => WrapperUser.LastName;
            set
            {
                var oldValue = LastName;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.LastName = newValue, WrapperUser,
                        StringResources.LastName, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Patronymic
        {
            get => WrapperUser.Patronymic;
            set
            {
                var oldValue = Patronymic;
                var newValue = value;
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.Patronymic = newValue, WrapperUser,
                        StringResources.Patronymic, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsAdministrator
        {
            get => WrapperUser.IsAdministrator;
            set
            {
                var oldValue = IsAdministrator;
                var newValue = value;
                // Because the value is a bool, only an actual flip, true to false or false to
                // true, reaches the logger.
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.IsAdministrator = newValue, WrapperUser,
                        StringResources.Administrator, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public UserStatus Status
        {
            get => WrapperUser.Status.ToUserStatus();
            set
            {
                // Compared and logged in the wrapper's status type, not UserStatus: value is
                // converted with FromUserStatus first, so any two UserStatus values that map to
                // the same wrapper status count as no change.
                var oldValue = WrapperUser.Status;
                var newValue = value.FromUserStatus();
                if (oldValue != newValue)
                    UserLogger.LogPropertyEditing((user, _, newValue) => user.Status = newValue, WrapperUser,
                        StringResources.Status, oldValue, newValue);
            }
        }

        public void AddRole(IRole role)
        {
            // The role side makes the link: the delegate calls AddUser on the wrapper role,
            // passing the wrapper user, which is why the argument must expose WrapperRole.
            UserLogger.LogRoleAdding((user, coreRole) => coreRole.AddUser(user), WrapperUser, role.WrapperRole);
        }

        public bool RemoveRole(IRole role)
        {
            // Starts false and is assigned only inside the delegate, so it stays false if the
            // logger never runs it; otherwise it carries the result of RemoveUser.
            var result = false;
            UserLogger.LogRoleRemoving((user, coreRole) => result = coreRole.RemoveUser(user), WrapperUser,
                role.WrapperRole);
            return result;
        }

        public void AddPosition(IPosition position)
        {
            // Unlike the role operations, position changes go straight to the wrapper position and
            // do not pass through UserLogger.
            position.WrapperPosition.AddUser(WrapperUser);
        }

        public bool RemovePosition(IPosition position)
        {
            return position.WrapperPosition.RemoveUser(WrapperUser);
        }

        public void SetPassword(string password)
        {
            // The hash is built before the logger is called, so the delegate captures the
            // PasswordHash rather than the plain password string.
            var passwordHash = new Welletec.Polynom.Common.Security.PasswordHash(password);
            UserLogger.LogPasswordChanging(user => user.SetPassword(passwordHash), WrapperUser);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void RestorePasswordFromSqlServer()
        {
            // Recorded through the same password-change logging as SetPassword, but takes no value
            // from the caller.
            UserLogger.LogPasswordChanging(user => user.RestorePasswordFromSqlServer(), WrapperUser);
        }

        public void Delete()
        {
            // The delegate takes no parameters; WrapperUser is passed to the logger separately so
            // it can describe the deleted user.
            UserLogger.LogDeleting(() => WrapperUser.Delete(), WrapperUser);
        }

        #region Derived attributes

        [MetaMemberType(MemberTypes.Attribute)]
        public string FullName => WrapperUser.FullName;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string DisplayName => WrapperUser.DisplayName;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string ShortDisplayName => WrapperUser.ShortDisplayName;

        [MetaMemberType(MemberTypes.Attribute)] public string Login => WrapperUser.Login;

        public bool IsWindowsAutorization => WrapperUser.IsWindowsAutorization;

        [MetaMemberType(MemberTypes.Attribute)] public bool HasPhoto => WrapperUser.HasPhoto;

        #endregion

        #region Roles

        /// <summary>
        /// The factory creates a new wrapper on every read, and the as-cast yields null if the
        /// returned object is not an IUserOptions.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IUserOptions Options => Registry.Factory.Create(WrapperUser.Options) as IUserOptions;

        /// <summary>
        /// The first read creates a collection member over WrapperUser.Roles, bound to this owner
        /// under the name "Roles"; later reads reuse that member.
        /// </summary>
        public IModelCollection<IRole> Roles => (_rolesMember ??
                                                (_rolesMember = Registry.Factory.CreateCollectionMember<
                                                    Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole, IRole>(
                                                    WrapperUser.Roles, this, nameof(Roles)))).Collection;

        /// <summary>
        /// Wraps WrapperUser.AllRoles, a different wrapper collection from Roles, and is cached in
        /// its own field.
        /// </summary>
        public IModelCollection<IRole> AllRoles => (_allRolesMember ??
                                                   (_allRolesMember = Registry.Factory.CreateCollectionMember<
                                                       Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole, IRole>(
                                                       WrapperUser.AllRoles, this, nameof(AllRoles)))).Collection;

        public IModelCollection<IPosition> Positions => (_positionsMember ??
                                                        (_positionsMember = Registry.Factory.CreateCollectionMember<
                                                            Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition,
                                                            IPosition>(
                                                            WrapperUser.Positions, this, nameof(Positions)))).Collection;

        #endregion

        #region ApiObject Overrides

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityAccessSubject WrapperSecurityAccessSubject =>
            WrapperUser;

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement WrapperSecurityElement => WrapperUser;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
            WrapperAbleToHaveDescription => WrapperUser;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject
            WrapperCodeableApiObject => WrapperUser;

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId WrapperAbleToHaveExternalId =>
            WrapperUser;

        /// <summary>
        /// Unlike the implicit conversions above, this is an explicit cast and throws
        /// InvalidCastException if the wrapper user does not implement IDeleteable.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => (IDeleteable)WrapperUser;

        public override bool WrapperIsAlive()
        {
            // A null wrapper user counts as not alive instead of throwing.
            return WrapperUser?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // Derived members of the base are signed before those of the wrapper user; a null
            // wrapper user skips only this second step.
            base.WrapperSignAllDerived();
            WrapperUser?.SignAllDerived();
        }

        #endregion

        #region ToastOwner

        /// <summary>
        /// The wrapper user is cast to the notifications IToastOwner to reach its Toasts, and this
        /// cast throws on first access if the interface is not implemented; the member is
        /// registered under the name of IToastOwner.Toasts.
        /// </summary>
        public IModelCollection<IToastMessage> Toasts => (_toastsMember ?? (_toastsMember =
            Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage,
                IToastMessage>(
                ((Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastOwner)WrapperUser).Toasts, this,
                nameof(IToastOwner.Toasts)))).Collection;

        #endregion
    }
}
