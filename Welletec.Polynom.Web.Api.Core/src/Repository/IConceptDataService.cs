/*
 * Declares the operations on concepts beyond the inherited id lookup: creation, lookups by code,
 * absolute code and uid, paged listing, queries for related sub-, super-, appointed and
 * property-source objects, and flag and order changes on appointed concepts. Each member takes a
 * request object and a token, and only GetByConceptAppointerAsync gives the token a default.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The concept data service of one user's API context.
/// </summary>
public interface IConceptDataService : IBaseDataService<IConcept>
{
    /// <summary>
    /// Adding, ordering direction and the appointer lookup all answer with
    /// IAppointedConceptsResponse, the same type that GetByConceptAppointerAsync returns.
    /// </summary>
    Task<IAppointedConceptsResponse> AddAppointedConceptAsync(IAddAppointedConceptRequest request, CancellationToken cancellationToken);

    Task<IConcept> CreateAsync(ICreateConceptRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Returns the concrete PaginatedList class rather than the IPaginatedList interface that the
    /// tree services use.
    /// </summary>
    Task<PaginatedList<IConcept>> GetAllAsync(IGetAllConceptsRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetAllSubConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetAllSuperConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetAppointersAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<IConcept> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken);

    Task<IConcept> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken);

    Task<IAppointedConceptsResponse> GetByConceptAppointerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IConcept> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken);

    Task<IConcept> GetConceptAsOwnAsync(IGetConceptAsOwnRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetConceptPropertySourcesAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetPropertySourcesAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetStatisticAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    Task<List<IIdentifiableObject>> GetSubConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Unlike AddAppointedConceptAsync, RemoveAppointedConceptAsync returns no response.
    /// </summary>
    Task RemoveAppointedConceptAsync(IRemoveAppointedConceptRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Each of the three flag setters takes its own request type and returns nothing, so reading
    /// the concept's new state needs a separate call.
    /// </summary>
    Task SetDisabledAsync(ISetDisabledConceptRequest request, CancellationToken cancellationToken);

    Task SetInheritableAsync(ISetInheritableConceptRequest request, CancellationToken cancellationToken);

    Task SetMandatoryAsync(ISetMandatoryConceptRequest request, CancellationToken cancellationToken);

    Task<IAppointedConceptsResponse> SetOrderDirectionAsync(ISetOrderDirectionConceptRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// UpdatePositionsAsync returns nothing, while SetOrderDirectionAsync returns the appointed
    /// concepts.
    /// </summary>
    Task UpdatePositionsAsync(IAppointedConceptsOrderRequest request, CancellationToken cancellationToken);
}
