namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Full-text search over the tickets of one session.
/// </summary>
public interface ITicketSearchService
{
}
