using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint tree data service of one user's API context.
/// </summary>
public interface IViewpointTreeDataService : IDataService
{
    Task<IPaginatedList<IClassificationTreeNode>> GetViewpointNodeAsync(IIdentifiableObject nodeObject, int pageNumber, int pageSize, string filterString, CancellationToken cancellationToken = default);
}
