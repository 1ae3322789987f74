using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The recent item data service of one user's API context.
/// </summary>
public interface IRecentItemDataService : IDataService
{
    Task<List<IRecentItem>> GetRecentItems(CancellationToken cancellationToken = default);

    Task AddRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task RemoveRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default);
}
