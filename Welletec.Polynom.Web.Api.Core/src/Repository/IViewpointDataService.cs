/*
 * Declares viewpoint operations on top of the locateable base. These cover templates, reads by
 * uid, group or element, a location string, serial numbers and usages. They also cover creation
 * with or without values, update, single and bulk deletion, and linking viewpoints to or unlinking
 * them from an element.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The viewpoint data service of one user's API context.
/// </summary>
public interface IViewpointDataService : ILocateableDataService<IViewpoint>
{
    Task<IPropertyOwnerResponse> GetTemplateAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IViewpoint> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a plain string for the given identifier.
    /// </summary>
    Task<string> GetKkLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifiableObject identifier, CancellationToken cancellationToken = default);

    Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken = default);

    Task<List<IViewpoint>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IViewpoint>> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IViewpoint> CreateAsync(ICreateViewpointRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creation with values uses a separate request type from plain creation.
    /// </summary>
    Task<IViewpoint> CreateWithValuesAsync(ICreateViewpointWithValuesRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// From this member onward the cancellation token has no default and must be passed.
    /// </summary>
    Task<IViewpoint> UpdateAsync(IUpdateViewpointRequest request, CancellationToken cancellationToken);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Bulk deletion returns a response object, while single deletion returns nothing.
    /// </summary>
    Task<IDeleteManyResponse> DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Linking and unlinking both return a list of viewpoints.
    /// </summary>
    Task<List<IViewpoint>> LinkViewpointsToElementAsync(ILinkViewpointsToElementRequest request, CancellationToken cancellationToken);

    Task<List<IViewpoint>> UnlinkViewpointsFromElementAsync(IUnlinkViewpointsFromElementRequest request, CancellationToken cancellationToken);
}
