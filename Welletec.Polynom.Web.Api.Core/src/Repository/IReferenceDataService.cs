/*
 * Declares reference operations on top of the locateable data service for IReference, so
 * references can also be found by location: lookup by uid, listing all, reading a reference's
 * entries and its owner reference, and creation, update and deletion through request objects.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The reference data service of one user's API context.
/// </summary>
public interface IReferenceDataService : ILocateableDataService<IReference>
{
    Task<IReference> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    Task<List<IReference>> GetAllAsync(CancellationToken cancellationToken = default);

    Task<List<IClassifiableObject>> GetEntriesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IReference> GetOwnerReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IReference> CreateAsync(ICreateReferenceRequest request, CancellationToken cancellationToken = default);

    Task<IReference> UpdateAsync(IUpdateReferenceRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);
}
