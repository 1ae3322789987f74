using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The recent item data service of one user's API context.
/// </summary>
public interface IRecentItemDataService : IDataService
{
    Task AddRecentItem(IIdentifiableObject identifier, CancellationToken cancellationToken = default);
}
