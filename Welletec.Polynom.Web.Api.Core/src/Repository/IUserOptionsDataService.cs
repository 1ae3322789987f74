/*
 * Declares reading and updating the current options, reading options for a restricted list chosen
 * by an identifier request, and reading and setting notification options.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The user options data service of one user's API context.
/// </summary>
public interface IUserOptionsDataService : IDataService
{
    Task<IUserOptions> GetAsync(CancellationToken cancellationToken = default);

    Task<IUserOptionsForRestrictedList> GetUserOptionsForRestrictedListAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updating the options returns them, while setting notification options returns nothing.
    /// </summary>
    Task<IUserOptions> UpdateAsync(IUpdateUserOptionsRequest request, CancellationToken cancellationToken = default);

    Task<IUserNotificationsOptions> GetUserNotificationsOptions(CancellationToken cancellationToken = default);

    Task SetUserNotificationsOptions(IUpdateUserNotificationsOptionsRequest request, CancellationToken cancellationToken = default);
}
