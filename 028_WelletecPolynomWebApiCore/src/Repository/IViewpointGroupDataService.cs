namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint group data service of one user's API context.
/// </summary>
public interface IViewpointGroupDataService : IDataService
{
}
