/*
 * Declares the document operations beyond the inherited locatable lookup: reads by uid, group,
 * element or element group, usages, templates and serial numbers, creation with or without values,
 * updates, linking and unlinking of owners, and single and batch deletion. Most members default
 * the token, but the two deletes require one.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The document data service of one user's API context.
/// </summary>
public interface IDocumentDataService : ILocateableDataService<IDocument>
{
    Task<IPropertyOwnerResponse> GetTemplateAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IDocument> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    /// <summary>
    /// Serial numbers are read by a bare identifier but written through a request object by
    /// UpdateSerialNumbers, which returns nothing.
    /// </summary>
    Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken = default);

    Task<List<IDocument>> GetByDocumentGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IDocument>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IDocument>> GetByElementGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IClassificationObject>> GetUsagesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IDocument> CreateAsync(ICreateDocumentRequest request, CancellationToken cancellationToken = default);

    Task<IDocument> CreateWithValuesAsync(ICreateDocumentWithValuesRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Linking and unlinking both answer with a list of classification objects, the same type that
    /// GetUsagesAsync returns.
    /// </summary>
    Task<List<IClassificationObject>> LinkDocumentOwnersAsync(ILinkDocumentOwnersRequest request, CancellationToken cancellationToken = default);

    Task<List<IClassificationObject>> UnlinkDocumentOwnersAsync(IUnlinkDocumentOwnersRequest request, CancellationToken cancellationToken = default);

    Task<IDocument> UpdateAsync(IUpdateDocumentRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// DeleteManyAsync returns an IDeleteManyResponse, whereas DeleteAsync returns nothing.
    /// </summary>
    Task<IDeleteManyResponse> DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken);
}
