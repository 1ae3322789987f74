/*
 * Declares element operations beyond the inherited locatable lookup: creation, lookups by uid,
 * group, document or viewpoint, several location queries, extra locations and serial numbers,
 * templates, viewpoint linking, update and deletion. Reads mostly default the token. The link,
 * unlink, update and delete members and GetLinkedElementsLocationsAsync require one.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element data service of one user's API context.
/// </summary>
public interface IElementDataService : ILocateableDataService<IElement>
{
    Task<IElement> CreateWithValuesAsync(ICreateElementWithValuesRequest request, CancellationToken cancellationToken = default);

    Task<IElement> CreateAsync(ICreateElementRequest request, CancellationToken cancellationToken = default);

    Task<IElement> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<List<IElement>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IElement>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetByViewpointAsync takes a bare identifier rather than the IIdentifierRequest used by the
    /// group and document lookups.
    /// </summary>
    Task<List<IElement>> GetByViewpointAsync(IIdentifiableObject viewpointId, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetBoLocationAsync and GetKkLocationAsync each return one location string for an identifier.
    /// </summary>
    Task<string> GetBoLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task<string> GetKkLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task<IGetExtraLocationsResponse> GetExtraLocationsAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    /// <summary>
    /// Extra locations come as a read/write pair: the read returns a response object and the write
    /// takes a request object and returns nothing.
    /// </summary>
    Task UpdateExtraLocations(IUpdateExtraLocationsRequest request, CancellationToken cancellationToken = default);

    Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken = default);

    Task<ILinkDefinitionEnd> GetLinkDefEndForSortMat(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<string>> GetLinkedElementsLocationsAsync(IGetLinkedElementsLocationsRequest request, CancellationToken cancellationToken);

    Task<IPropertyOwnerResponse> GetTemplateAsync(IGetTemplateRequest request, CancellationToken cancellationToken = default);

    Task<List<IElement>> LinkElementsToViewpointAsync(ILinkElementsToViewpointRequest request, CancellationToken cancellationToken);

    Task<List<IElement>> UnlinkElementFromViewpointAsync(IUnlinkElementsFromViewpointRequest request, CancellationToken cancellationToken);

    Task<IElement> UpdateAsync(IUpdateElementRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// DeleteAsync returns a list of identifiable objects rather than nothing. DeleteManyAsync has
    /// its own element-specific request and response types.
    /// </summary>
    Task<List<IIdentifiableObject>> DeleteAsync(IDeleteElementRequest request, CancellationToken cancellationToken);

    Task<IDeleteManyElementsResponse> DeleteManyAsync(IDeleteManyElementsRequest request, CancellationToken cancellationToken);
}
