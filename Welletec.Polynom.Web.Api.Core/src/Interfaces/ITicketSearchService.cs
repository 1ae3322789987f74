using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Full-text search over the tickets of one session.
/// </summary>
public interface ITicketSearchService
{
    Task<IPaginatedList<ISearchResultTicket>> SearchAsync(string ticketSearchText, int pageNumber, int pageSize, CancellationToken cancellationToken);
}
