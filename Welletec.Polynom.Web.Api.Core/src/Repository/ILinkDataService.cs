using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link data service of one user's API context.
/// </summary>
public interface ILinkDataService : IBaseDataService<ILink>
{
    Task<List<ILink>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<ILinkedElement>> GetLinkedElementsAsync(ILinkedElementsRequest request, CancellationToken cancellationToken = default);
}
