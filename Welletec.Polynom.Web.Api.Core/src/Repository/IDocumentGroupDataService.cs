/*
 * Declares operations on document groups: lookups by uid, parent group or catalog, statistics,
 * three fixed named-object paths, and creation, update and deletion. Every member has a default
 * token.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document group data service of one user's API context.
/// </summary>
public interface IDocumentGroupDataService : ILocateableDataService<IDocumentGroup>
{
    Task<IDocumentGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<List<IDocumentGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IDocumentGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// These three path calls take no argument besides the token, so each returns a path fixed by
    /// the service as a list of named objects.
    /// </summary>
    Task<List<INamedObject>> GetAssortmentsDocumentsPathAsync(CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetMaterialsDocumentsPathAsync(CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetMaterialsAssortmentsDocumentsPathAsync(CancellationToken cancellationToken = default);

    Task<IDocumentGroup> CreateAsync(ICreateDocumentGroupRequest request, CancellationToken cancellationToken = default);

    Task<IDocumentGroup> UpdateAsync(IUpdateDocumentGroupRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// DeleteAsync returns nothing, unlike CreateAsync and UpdateAsync, which return the group.
    /// </summary>
    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}
