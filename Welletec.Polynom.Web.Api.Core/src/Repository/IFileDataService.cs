/*
 * Declares file operations beyond the inherited id lookup: lookups by uid, name by id, files of a
 * document or ticket, adding to a ticket or document, renaming, replacing and deleting.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The file data service of one user's API context.
/// </summary>
public interface IFileDataService : IBaseDataService<IFile>
{
    Task<IFile> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetNameByIdAsync returns only the name string and uses the same request type as the
    /// inherited GetByIdAsync.
    /// </summary>
    Task<string> GetNameByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<List<IFile>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IFile>> GetByTicketAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// The five changing members return nothing and require a token.
    /// </summary>
    Task AddToTicketAsync(IAddToTicketRequest request, CancellationToken cancellationToken);

    Task AddToDocumentAsync(IAddToDocumentRequest request, CancellationToken cancellationToken);

    Task RenameAsync(IRenameFileRequest request, CancellationToken cancellationToken);

    Task ReplaceAsync(IReplaceRequest request, CancellationToken cancellationToken);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken);
}
