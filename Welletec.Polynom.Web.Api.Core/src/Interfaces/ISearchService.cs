using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Full-text search over the catalogue objects of one session.
/// </summary>
public interface ISearchService
{
    SearchStatusEnum GetStatus();

    Task<IPaginatedList<ISearchResultItem>> SearchAsync(ISearchRequest request, CancellationToken cancellationToken);
}
