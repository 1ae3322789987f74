namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The duplicate data service of one user's API context.
/// </summary>
public interface IDuplicateDataService : IDataService
{
}
