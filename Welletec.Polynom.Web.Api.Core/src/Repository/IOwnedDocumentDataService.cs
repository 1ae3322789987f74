using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The owned document data service of one user's API context.
/// </summary>
public interface IOwnedDocumentDataService : IDataService
{
    Task<List<IOwnedDocument>> GetByElementGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IOwnedDocument>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);
}
