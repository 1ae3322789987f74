namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The event log data service of one user's API context.
/// </summary>
public interface IEventLogDataService : IDataService
{
}
