namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint tree data service of one user's API context.
/// </summary>
public interface IViewpointTreeDataService : IDataService
{
}
