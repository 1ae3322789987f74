/*
 * Exposes user accounts of the session's security model as API models: lookup by GUID or typed id,
 * creation, partial profile update, deletion, password change, filtered paged listing, photo
 * handling, and role and position membership. Every method reads or changes objects through the
 * base class's Session, and the write paths run their work inside the base Transaction or
 * BackgroundTransaction helpers. Before any change, the private checks refuse the operation with
 * ExternalAuthorizationEnabledException when external authorization is in use and syncing. For
 * creation the refusal is unconditional; for existing users, roles and positions it applies only
 * when the entity carries a non-empty ExternalId.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;
using IRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;
using IPosition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition;
using IUserModel = Welletec.Polynom.Web.Api.Client.Interfaces.IUser;
using IRoleModel = Welletec.Polynom.Web.Api.Client.Interfaces.IRole;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security
{
    /// <inheritdoc cref="IUserDataService"/>
    public class UserDataService : DataService<IRoleModel>, IUserDataService
    {
        /// <summary>
        /// Logger passed to the constructor, exposed read-only; the methods shown do not write to
        /// it.
        /// </summary>
        public ILogger<UserDataService> Logger { get; }

        /// <summary>
        /// The session goes to the base class, which exposes it as the Session property used by
        /// every method here.
        /// </summary>
        public UserDataService(ILogger<UserDataService> logger, ISession session) : base(session) => Logger = logger;

        /// <inheritdoc cref="IUserDataService.GetByUidAsync(string, CancellationToken)"/>        
        public async Task<IUserModel> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            // Completes at once, so the rest of the body runs synchronously on the caller's
            // thread. Any exception it throws is captured in the returned task rather than thrown
            // at the call site; the same holds for the other methods.
            await Task.CompletedTask;
            // Guid.Parse throws FormatException for text that is not a GUID and
            // ArgumentNullException for null, before any lookup is made.
            var objId = Guid.Parse(uid);
            // A missing object raises the parameterless DataNotFoundException, not the User()
            // factory form the other lookups use.
            var userApi = Session.Objects.Get<IUser>(objId) ?? throw new DataNotFoundException();
            return UserMapper.ToUser(userApi);
        }

        public async Task<IUserModel> GetByIdAsync(int userId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // The caller chooses the object type, so the same int id yields different identifiers
            // for different typeId values.
            var id = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(typeId)) ?? throw DataNotFoundException.User();
            return UserMapper.ToUser(id);
        }

        #region Create

        /// <inheritdoc cref="IUserDataService.CreateAsync(string, string, CancellationToken)"/>
        public async Task<IUserModel> CreateAsync(string login, string password, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            // Creation is refused whenever external authorization is in use and syncing, with no
            // per-entity check, because a new user has no ExternalId yet.
            if (IsCasEnabledAndSynchronized()) throw new ExternalAuthorizationEnabledException();

            // Null and empty strings are rejected, but whitespace-only login or password passes
            // this check.
            if (string.IsNullOrEmpty(login))
                throw new BadRequestException(ErrorStrings.LoginCannotBeEmpty);

            if (string.IsNullOrEmpty(password))
                throw new BadRequestException(ErrorStrings.PasswordCannotBeEmpty);

            // The created user is mapped after Transaction returns; the third argument to
            // CreateUser is always false here.
            return UserMapper.ToUser(Transaction(Session, () => Session.SecurityManager.CreateUser(login, password, false)));
        }
        #endregion Create

        /// <inheritdoc cref="IUserDataService.UpdateAsync(IIdentifiableObject, string, string, string, string, string, string, string, string, bool?, CancellationToken)"/>
        public async Task<IUserModel> UpdateAsync(IIdentifiableObject identifier, string firstName, string patronymic, string lastName, string email, string im, string phone, string additionalInfo,string web, bool? isAdministrator, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Lookup, sync check, edits and mapping all run inside one delegate, so the returned
            // model reflects the edits just made.
            return Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.User();
                // Both conditions must hold, so users with an empty ExternalId stay editable while
                // syncing is active.
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                // Null means leave unchanged, while an empty string overwrites; for example,
                // firstName "" clears the first name, and firstName null keeps it.
                if (firstName != null) user.FirstName = firstName;
                if (patronymic != null) user.Patronymic = patronymic;
                if (lastName != null) user.LastName = lastName;
                if (email != null) user.Email = email;
                if (im != null) user.Im = im;
                if (phone != null) user.Phone = phone;
                if (additionalInfo != null) user.AdditionalInfo = additionalInfo;
                if (web != null) user.Web = web;
                // Nullable flag: null keeps the current administrator state, and true or false
                // sets it.
                if (isAdministrator != null) user.IsAdministrator = (bool)isAdministrator;
                return UserMapper.ToUser(user);
            });
        }

        #region Delete
        /// <inheritdoc cref="IUserDataService.DeleteAsync(int, CancellationToken)"/>
        public async Task DeleteAsync(int userId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Unlike Transaction in UpdateAsync, BackgroundTransaction also receives the
            // cancellation token.
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
                // The sync check comes before Delete, so an externally linked user is never
                // deleted while syncing is active.
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                user.Delete();
            }, cancellationToken);
        }
        #endregion Delete

        #region ChangePassword

        /// <inheritdoc cref="IUserDataService.ChangePasswordAsync(IIdentifiableObject,string, CancellationToken)"/>
        public async Task ChangePasswordAsync(IIdentifiableObject identifier, string password, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                // The password is passed to SetPassword as given; the emptiness check from
                // CreateAsync is not applied here.
                user.SetPassword(password);
            }, cancellationToken);
        }
        #endregion ChangePassword

        #region GetAll

        /// <inheritdoc cref="IUserDataService.GetAllAsync(string, int, int, CancellationToken)"/>
        public async Task<IPaginatedList<IUserBaseInfo>> GetAllAsync(string filterString, int pageNumber, int pageSize, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            // Wrapping AllUsers as IQueryable lets the filter, count, skip and take compose into
            // one query chain.
            var apiUsers = Session.SecurityManager.AllUsers.AsQueryable();

            // Matches login or full name as a case-insensitive substring. A null FullName is
            // treated as empty so it cannot throw. A null or empty filter returns all users.
            if (!string.IsNullOrEmpty(filterString))
                apiUsers = apiUsers
                           .Where(x => x.Login.Contains(filterString, StringComparison.InvariantCultureIgnoreCase) ||
                                      (x.FullName ?? "").Contains(filterString, StringComparison.InvariantCultureIgnoreCase));

            // The total is taken from the filtered query before paging, so it counts only users
            // that matched the filter.
            var totalCount = apiUsers.Count();

            // Paging applies only when both values are positive. For example, page 3 of size 20
            // skips 40 and takes 20, while pageNumber 0 returns every filtered user.
            if (pageNumber > 0 && pageSize > 0)
                apiUsers = apiUsers.Skip((pageNumber - 1) * pageSize).Take(pageSize);

            // Mapping runs after paging, so only the users on the requested page are converted.
            var items = apiUsers.Select(x => UserBaseInfoMapper.ToUserBaseInfo(x)).ToList();

            // pageNumber and pageSize are passed through as received, including non-positive
            // values that disabled paging.
            return new PaginatedList<IUserBaseInfo>(items, totalCount, pageNumber, pageSize);
        }
        #endregion GetAll

        #region Photo

        /// <summary>
        /// Stores fileBody as given, so passing null has the same effect as RemovePhotoAsync.
        /// </summary>
        public async Task SetPhotoAsync(int userId, byte[] fileBody, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                user.Photo = fileBody;
            }, cancellationToken);
        }

        /// <summary>
        /// Reads skip the sync check, so photos stay readable for externally linked users.
        /// </summary>
        public async Task<byte[]> GetPhotoAsync(int userId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
            // A user without a photo yields an empty array rather than null.
            return user.Photo ?? Array.Empty<byte>();
        }

        /// <summary>
        /// Clears the photo by setting it to null inside a background transaction, behind the same
        /// sync check as SetPhotoAsync.
        /// </summary>
        public async Task RemovePhotoAsync(int userId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                user.Photo = null;
            }, cancellationToken);
        }

        #endregion Photo

        #region UserRole

        /// <inheritdoc cref="IUserDataService.AddRoleAsync(IIdentifiableObject, IIdentifiableObject, CancellationToken)"/>
        public async Task AddRoleAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default)
        {
            // Both the user and the role must be free of external links while syncing. The user is
            // resolved and checked first, so a missing user is reported before a missing role.
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                var role = Session.Objects.Get<IRole>(roleIdentifier.ToApiIdentifier()) ?? throw DataNotFoundException.Role();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(role)) throw new ExternalAuthorizationEnabledException();
                user.AddRole(role);
            }, cancellationToken);
        }

        /// <inheritdoc cref="IUserDataService.RemoveRoleAsync(int, int, CancellationToken)"/>
        public async Task RemoveRoleAsync(int userId, int roleId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                // Ids are plain ints, so the types are fixed here: User for the user and Role for
                // the role.
                var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                var role = Session.Objects.Get<IRole>(roleId.CreateApiIdentifier(IdentifiableObjectType.Role)) ?? throw DataNotFoundException.Role();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(role)) throw new ExternalAuthorizationEnabledException();
                user.RemoveRole(role);
            }, cancellationToken);
        }
        #endregion UserRole

        #region UserPosition

        /// <inheritdoc cref="IUserDataService.AddPositionAsync(IIdentifiableObject, IIdentifiableObject, CancellationToken)"/>
        public async Task AddPositionAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default)
        {
            // The position is resolved from the parameter named roleIdentifier, checked for sync
            // the same way as the user, and then added.
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                var position = Session.Objects.Get<IPosition>(roleIdentifier.ToApiIdentifier()) ?? throw DataNotFoundException.Position();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(position)) throw new ExternalAuthorizationEnabledException();
                user.AddPosition(position);
            }, cancellationToken);
        }
            
        /// <inheritdoc cref="IUserDataService.RemovePositionAsync(int, int, CancellationToken)"/>
        public async Task RemovePositionAsync(int userId, int positionId, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            BackgroundTransaction(Session, () =>
            {
                // As in RemoveRoleAsync, the int ids get fixed types, User and Position.
                var user = Session.Objects.Get<IUser>(userId.CreateApiIdentifier(IdentifiableObjectType.User)) ?? throw DataNotFoundException.User();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();
                var position = Session.Objects.Get<IPosition>(positionId.CreateApiIdentifier(IdentifiableObjectType.Position)) ?? throw DataNotFoundException.Position();
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(position)) throw new ExternalAuthorizationEnabledException();
                user.RemovePosition(position);
            }, cancellationToken);
        }
        #endregion UserPosition

        /// <summary>
        /// Проверка что включено цас и выполняется синхронизация
        /// </summary>
        private bool IsCasEnabledAndSynchronized()
        {
            // Returns true only when usage and the sync process state are both true. For example,
            // Usage true with SyncProcessState false gives false, and every write proceeds.
            var cas = Session.SecurityManager.ExternalAuthorization;
            return cas.Usage && cas.SyncProcessState;
        }

        /// <summary>
        /// Проверяет, синхронизируется ли сущность с КАС
        /// </summary>
        private bool IsEntitySynchronized(IAbleToHaveExternalId apiEntity) => apiEntity.ExternalId != Guid.Empty;
    }
}
