using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The own concept property source tree data service of one user's API context.
/// </summary>
public interface IOwnConceptPropertySourceTreeDataService : IDataService
{
    Task<IPaginatedList<IConceptTreeNode>> GetOwnConceptPropertySourceTreeAsync(IIdentifiableObject conceptAppointer, int pageNumber, int pageSize, CancellationToken cancellationToken = default);
}
