/*
 * Manages user accounts through the session: lookup by GUID or numeric id, creation, profile
 * edits, deletion, password changes, paged listing, photo storage, and linking users to roles and
 * positions. Objects are fetched with Session.Objects.Get using identifiers built by
 * CreateApiIdentifier, and a missing user, role or position raises a DataNotFoundException. Writes
 * run on a background task inside Repository.Transaction. While external authorization is in use
 * and syncing, IsCasEnabledAndSynchronized and IsEntitySynchronized together block changes to
 * users, roles and positions that carry an external id, and CreateAsync is refused outright.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Exceptions.ErrorEnum.Objects;
using Microsoft.Extensions.Logging;
using IUserBaseInfo = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IUserBaseInfo;
using UserModel = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IUser;
using RoleModel = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IRole;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security;

public class UserRepository : Repository<RoleModel>, IUserRepository
{
    /// <summary>
    /// Логгер.
    /// </summary>
    public ILogger<UserRepository> Logger { get; }

    public UserRepository(ILogger<UserRepository> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    public async Task<UserModel> GetByUidAsync(string uid, CancellationToken cancellationToken = default!)
    {
        return await Run(() =>
        {
            // Guid.Parse throws a FormatException for text that is not a GUID, before any lookup
            // happens. A well-formed GUID with no matching user raises a DataNotFoundException
            // built with the parameterless constructor rather than DataNotFoundException.User().
            var portalServerUid = Guid.Parse(uid);
            var user = Session.Objects.Get<IUser>(portalServerUid);

            return user is null ? throw new DataNotFoundException() : UserMapper.ToUser(user);
        }, cancellationToken);
    }

    public async Task<UserModel> GetByIdAsync(int userId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            // The numeric id is combined with the caller's typeId. The other numeric-id methods
            // here always pass IdentifiableObjectType.User instead.
            var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, typeId));
            return user is null ? throw DataNotFoundException.User() : UserMapper.ToUser(user);
        }, cancellationToken);
    }

    public async Task<UserModel> CreateAsync(string login, string password, CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            // This check comes before the login and password checks, so while external
            // authorization is in use and syncing, even an empty login gets this exception.
            if (IsCasEnabledAndSynchronized()) throw new ExternalAuthorizationEnabledException();

            // Both checks run before the transaction opens, so a null or empty login or password
            // never reaches CreateUser. Whitespace-only strings still pass.
            if (string.IsNullOrEmpty(login))
                throw new BadRequestException(Localization.Resources.ErrorStrings.LoginCannotBeEmpty);
            if (string.IsNullOrEmpty(password))
                throw new BadRequestException(Localization.Resources.ErrorStrings.PasswordCannotBeEmpty);

            var apiObject = Repository.Transaction(Session, () =>
            {
                var apiUser = Session.SecurityManager.CreateUser(login, password);
                return apiUser;
            });
            
            // Mapping happens after Transaction has returned, outside the transaction delegate.
            return UserMapper.ToUser(apiObject);
        }, cancellationToken);
    }

    public async Task<UserModel> UpdateAsync(IIdentifiableObject identifier, string firstName, string patronymic, string lastName, string email, string im, string phone,
        string additionalInfo, string web, bool? isAdministrator, CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            return Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(identifier));
                if (user is null)
                    throw DataNotFoundException.User();

                // While sync is active, only users with a non-empty ExternalId are blocked, so
                // locally created users stay editable.
                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // A null argument leaves that field as it is, while an empty string overwrites it.
                // For example, a call where only lastName is non-null changes just LastName.
                if (firstName is not null) user.FirstName = firstName;
                if (patronymic is not null) user.Patronymic = patronymic;
                if (lastName is not null) user.LastName = lastName;
                if (email is not null) user.Email = email;
                if (im is not null) user.Im = im;
                if (phone is not null) user.Phone = phone;
                if (additionalInfo is not null) user.AdditionalInfo = additionalInfo;
                if (web is not null) user.Web = web;
                if (isAdministrator.HasValue) user.IsAdministrator = isAdministrator.Value;

                // Mapping inside the transaction means the returned model carries the values just
                // assigned.
                return UserMapper.ToUser(user);
            });
        }, cancellationToken);
    }

    public async Task DeleteAsync(int userId, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                // The id is always read as a User identifier here.
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                user.Delete();
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task ChangePasswordAsync(IIdentifiableObject identifier, string password, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(identifier));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();


                user.SetPassword(password);
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IUserBaseInfo>> GetAllAsync(string filterString, int pageNumber, int pageSize,
        CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            var query = Session.SecurityManager.AllUsers.AsQueryable();

            if (!string.IsNullOrEmpty(filterString))
            {
                // Matches a case-insensitive, invariant-culture substring of Login or FullName. A
                // null FullName is treated as empty, so such users can match only by login.
                query = query.Where(x => x.Login.Contains(filterString, StringComparison.InvariantCultureIgnoreCase) ||
                                         (x.FullName ?? "").Contains(filterString, StringComparison.InvariantCultureIgnoreCase)).AsQueryable();
            }

            var filteredQuery = query;
            // Paging applies only when both values are positive; otherwise every matching user is
            // returned. For pageNumber 3 and pageSize 20, the query skips (3 - 1) * 20 = 40 users
            // and takes the next 20.
            if (pageNumber > 0 && pageSize > 0)
            {
                query = query.Skip((pageNumber - 1) * pageSize)
                    .Take(pageSize);
            }

            var result = query.Select(x => UserBaseInfoMapper.ToUserBaseInfo(x)).ToList();
            // The total counts only the users that match the filter, before paging is applied.
            var totalCount = filteredQuery.Count();

            // pageNumber and pageSize are passed on unchanged, including zero or negative values
            // that turned paging off above.
            return new PaginatedList<IUserBaseInfo>(result, totalCount, pageNumber, pageSize);
        }, cancellationToken);
    }

    public async Task SetPhotoAsync(int userId, byte[] fileBody, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // The byte array is stored as given, with no size or format check here.
                user.Photo = fileBody;
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<byte[]> GetPhotoAsync(int userId, CancellationToken cancellationToken = default!)
    {
        return await Task.Run(() =>
        {
            var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
            if (user is null)
                throw DataNotFoundException.User();
            // Read without a transaction. After RemovePhotoAsync this returns null rather than
            // throwing.
            return user.Photo;
        }, cancellationToken);
    }

    public async Task RemovePhotoAsync(int userId, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                user.Photo = null;
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task AddRoleAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(identifier));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // The user is checked before the role, so a missing user is reported first. If
                // either the user or the role is synchronized, the link is blocked.
                var role = Session.Objects.Get<IRole>(CreateApiIdentifier(roleIdentifier));

                if (role is null)
                    throw DataNotFoundException.Role();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(role)) throw new ExternalAuthorizationEnabledException();

                user.AddRole(role);
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task RemoveRoleAsync(int userId, int roleId, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // The role id is always read as a Role identifier.
                var role = Session.Objects.Get<IRole>(CreateApiIdentifier(roleId, IdentifiableObjectType.Role));
                if (role is null)
                    throw DataNotFoundException.Role();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(role)) throw new ExternalAuthorizationEnabledException();

                user.RemoveRole(role);
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task AddPositionAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(identifier));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // Here roleIdentifier names the position, which is looked up as an IPosition.
                var position = Session.Objects.Get<IPosition>(CreateApiIdentifier(roleIdentifier));
                if (position is null)
                    throw DataNotFoundException.Position();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(position)) throw new ExternalAuthorizationEnabledException();

                user.AddPosition(position);
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task RemovePositionAsync(int userId, int positionId, CancellationToken cancellationToken = default!)
    {
        await Task.Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var user = Session.Objects.Get<IUser>(CreateApiIdentifier(userId, IdentifiableObjectType.User));
                if (user is null)
                    throw DataNotFoundException.User();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(user)) throw new ExternalAuthorizationEnabledException();

                // positionId is always read as a Position identifier. As in the other link
                // methods, the user and the position each go through the sync rule.
                var position = Session.Objects.Get<IPosition>(CreateApiIdentifier(positionId, IdentifiableObjectType.Position));
                if (position is null)
                    throw DataNotFoundException.Position();

                if (IsCasEnabledAndSynchronized() && IsEntitySynchronized(position)) throw new ExternalAuthorizationEnabledException();

                user.RemovePosition(position);
            }, cancellationToken);
        }, cancellationToken);
    }

    /// <summary>
    /// True only when external authorization is in use (Usage) and syncing (SyncProcessState). If
    /// either flag is off, local changes are allowed.
    /// </summary>
    private bool IsCasEnabledAndSynchronized()
    {
        var externalAuthorization = Session.SecurityManager.ExternalAuthorization;
        return externalAuthorization.Usage && externalAuthorization.SyncProcessState;
    }

    /// <summary>
    /// An entity counts as synchronized when its ExternalId differs from Guid.Empty.
    /// </summary>
    private bool IsEntitySynchronized(IAbleToHaveExternalId apiEntity) => apiEntity.ExternalId != Guid.Empty;
    
}
