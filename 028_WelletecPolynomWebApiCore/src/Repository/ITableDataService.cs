namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The table data service of one user's API context.
/// </summary>
public interface ITableDataService : IDataService
{
}
