/*
 * Reads, adds and removes the current user's recent items through the session's security manager.
 * Reading maps each stored entry to an API recent item. Adding and removing first resolve the
 * given identifier to a session object that can be recent, then change the user's options inside a
 * background transaction. Every operation runs through the base class Run wrapper with the
 * caller's cancellation token.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IAbleToBeRecent = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToBeRecent;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Recents;

/// <summary>
/// Реализация <see cref="IRecentItemDataService"/>.
/// </summary>
public class RecentItemDataService : DataService<INamedObject>, IRecentItemDataService
{
    /// <summary>
    /// Конструктор <see cref="RecentItemDataService"/>.
    /// </summary>
    /// <param name="session">Сессия.</param>
    public RecentItemDataService(ILogger<RecentItemDataService> logger, ISession session)
        : base(session)
    {
    }

    /// <inheritdoc />
    public async Task<List<IRecentItem>> GetRecentItems(CancellationToken cancellationToken = default)
    {
        // Entries come back in the order the user's options list them.
        return await Run(
            function: () =>
            {
                var result = new List<IRecentItem>();

                foreach (var apiIdentifier in Session.SecurityManager.CurrentUser.Options.Recent)
                {
                    var recentItem = AbleToBeRecentMapper.ToRecentItem(apiIdentifier);
                    // Entries that the mapper turns into null are skipped, so the result can be
                    // shorter than the stored list without the call failing.
                    if (recentItem is not null)
                    {
                        result.Add(recentItem);
                    }
                }

                return result;
            },
            cancellationToken: cancellationToken);
    }

    /// <inheritdoc />
    public async Task AddRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        await Run(
            action: () =>
            {
                // The identifier is converted to the session's own identifier form before lookup.
                var apiRecentItem = Session.Objects.Get<IAbleToBeRecent>(identifier.ToApiIdentifier());
                // A null lookup result becomes DataNotFoundException before any transaction
                // starts, so the user's options are left unchanged.
                if (apiRecentItem is null)
                {
                    throw new DataNotFoundException();
                }

                // The options change is made inside DataService.BackgroundTransaction on the same
                // session, and the caller's token is passed on to it.
                DataService.BackgroundTransaction(
                Session,
                () =>
                {
                    Session.SecurityManager.CurrentUser.Options.PushRecent(apiRecentItem);
                },
                token: cancellationToken);
            },
            cancellationToken: cancellationToken);
    }

    /// <inheritdoc />
    public async Task RemoveRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
    {
        await Run(
            action: () =>
            {
                // The lookup and not-found rule match AddRecentItem, so an unknown identifier
                // fails before anything is changed.
                var apiRecentItem = Session.Objects.Get<IAbleToBeRecent>(identifier.ToApiIdentifier());
                if (apiRecentItem is null)
                {
                    throw new DataNotFoundException();
                }

                DataService.BackgroundTransaction(
                Session,
                () =>
                {
                    // Removal goes through the same background transaction pattern as adding.
                    Session.SecurityManager.CurrentUser.Options.RemoveRecent(apiRecentItem);
                },
                token: cancellationToken);
            },
            cancellationToken: cancellationToken);

    }
}
