namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The ticket data service of one user's API context.
/// </summary>
public interface ITicketDataService : IDataService
{
}
