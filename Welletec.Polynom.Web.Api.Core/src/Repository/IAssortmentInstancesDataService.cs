/*
 * Assortment instance operations of one user's context: listing, path, counting, creating, and
 * linked-object lookup.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The assortment instances data service of one user's API context.
/// </summary>
public interface IAssortmentInstancesDataService : IDataService
{
    Task<List<IAssortmentInstance>> GetAsync(IGetAssortmentInstanceRequest request, CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetPathAsync(IGetPathAssortmentInstanceRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a plain IIdentifierRequest, so its ObjectId and TypeId are the only request data.
    /// </summary>
    Task<int> CountAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a list of elements, so one request may yield several.
    /// </summary>
    Task<List<IElement>> CreateAsync(ICreateAssortmentInstanceRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Keyed by a location string rather than a request object.
    /// </summary>
    Task<IAssortmentInstanceLinkablesResponse> GetLinkedObjectsAsync(string location, CancellationToken cancellationToken = default);
}
