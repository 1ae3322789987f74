namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The material data service of one user's API context.
/// </summary>
public interface IMaterialDataService : IDataService
{
}
