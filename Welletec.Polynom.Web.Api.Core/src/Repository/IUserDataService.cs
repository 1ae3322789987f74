/*
 * Declares user account operations: reads by uid or by id and type, creation from a login and
 * password, profile updates, deletion and password change. It also covers a paged filtered
 * listing, photo storage as raw bytes, and membership in roles and positions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The user data service of one user's API context.
/// </summary>
public interface IUserDataService : IDataService
{
    Task<IUser> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IUser> GetByIdAsync(int userId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<IUser> CreateAsync(string login, string password, CancellationToken cancellationToken = default);

    /// <summary>
    /// Profile fields are passed one by one as strings; isAdministrator is nullable.
    /// </summary>
    Task<IUser> UpdateAsync(IIdentifiableObject identifier, string firstName, string patronymic, string lastName, string email, string im, string phone, string additionalInfo, string web, bool? isAdministrator, CancellationToken cancellationToken = default);

    Task DeleteAsync(int userId, CancellationToken cancellationToken = default);

    Task ChangePasswordAsync(IIdentifiableObject identifier, string password, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IUserBaseInfo>> GetAllAsync(string filterString, int pageNumber, int pageSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// The photo travels as a whole byte array, both when set and when read.
    /// </summary>
    Task SetPhotoAsync(int userId, byte[] fileBody, CancellationToken cancellationToken = default);

    Task<byte[]> GetPhotoAsync(int userId, CancellationToken cancellationToken = default);

    Task RemovePhotoAsync(int userId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Roles and positions are added through identifiable objects but removed through plain integer
    /// ids.
    /// </summary>
    Task AddRoleAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default);

    Task RemoveRoleAsync(int userId, int roleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// The position to add is passed in the parameter named roleIdentifier.
    /// </summary>
    Task AddPositionAsync(IIdentifiableObject identifier, IIdentifiableObject roleIdentifier, CancellationToken cancellationToken = default);

    Task RemovePositionAsync(int userId, int positionId, CancellationToken cancellationToken = default);
}
