/*
 * Reads and edits the current user's recent items, which are held in
 * Session.SecurityManager.CurrentUser.Options. Reading maps each recent entry to an IElement
 * through AbleToBeRecentMapper. Adding and removing first resolve the given identifier to an
 * IAbleToBeRecent object, then push or remove it inside Transaction. All of this work is wrapped
 * in Run.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Api.Metadata;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Recents
{
    public class RecentItemRepository : Repository<INamedObject>, IRecentItemRepository
    {
        public RecentItemRepository(ILogger<RecentItemRepository> logger, ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// Keeps the order in which Options.Recent enumerates its entries, and returns an empty
        /// list when there are none. No Transaction is used for this read.
        /// </summary>
        public async Task<List<IElement>> GetRecentItems(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                List<IElement> recentItems = new();
                foreach (IAbleToBeRecent item in Session.SecurityManager.CurrentUser.Options.Recent)
                {
                    IElement recentItem = AbleToBeRecentMapper.ToElement(item);
                    recentItems.Add(recentItem);
                }

                return recentItems;
            }, cancellationToken);
        }

        public async Task AddRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // An identifier that cannot be fetched as an IAbleToBeRecent throws
                // DataNotFoundException before the user's options are touched. RemoveRecentItem
                // below follows the same rule.
                var recentItem = Session.Objects.Get<IAbleToBeRecent>(CreateApiIdentifier(identifier));
                if (recentItem is null)
                    throw new DataNotFoundException();

                Transaction(Session, () => Session.SecurityManager.CurrentUser.Options.PushRecent(recentItem), cancellationToken);
            }, cancellationToken);
        }

        public async Task RemoveRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var recentItem = Session.Objects.Get<IAbleToBeRecent>(CreateApiIdentifier(identifier));
                if (recentItem is null)
                    throw new DataNotFoundException();

                Transaction(Session, () => Session.SecurityManager.CurrentUser.Options.RemoveRecent(recentItem), cancellationToken);
            }, cancellationToken);
        }
    }
}
