namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint data service of one user's API context.
/// </summary>
public interface IViewpointDataService : IDataService
{
}
