/*
 * Declares the lookups and one update for classification objects, extending the id lookup
 * inherited from IBaseDataService<IClassificationObject> with access by location string, uid
 * string or identifier. Every call is asynchronous and takes a cancellation token.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The classification object data service of one user's API context.
/// </summary>
public interface IClassificationObjectDataService : IBaseDataService<IClassificationObject>
{
    Task<IClassificationObject> GetByLocationAsync(string location, CancellationToken cancellationToken = default);

    Task<IClassificationObject> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<string> GetLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task<IGetLocationsResponse> GetLocationsAsync(IGetLocationsRequest request, CancellationToken cancellationToken = default);

    Task<List<IClassificationObject>> GetParentGroupsAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    /// <summary>
    /// The result is nested: the outer list holds one inner list of named objects per path.
    /// </summary>
    Task<List<List<INamedObject>>> GetMultiClassificationPathsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<ILinkedElement> GetMultiClassificationElementsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IClassificationAccessRight>> GetAccessRightsAsync(IAccessRightsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the other members, UpdateClassId has no default for its token, so every caller must
    /// pass one, and it returns no value.
    /// </summary>
    Task UpdateClassId(IUpdateClassIdRequest request, CancellationToken cancellationToken);
}
