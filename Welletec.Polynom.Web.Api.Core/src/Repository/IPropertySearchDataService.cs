/*
 * Declares property-based search: getting default or stored search conditions, running a paged
 * search over an area or over a grouped owner scope, fetching one result item, and saving,
 * listing, reading and deleting stored conditions. Each search call takes the condition and the
 * able property values as separate request objects together with page number and size.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property search data service of one user's API context.
/// </summary>
public interface IPropertySearchDataService : IDataService
{
    Task<ISearchCondition> GetDefaultSearchConditionAsync(CancellationToken cancellationToken = default);

    Task<ISearchCondition> GetSearchConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// No Async suffix, but returns a Task like the rest.
    /// </summary>
    Task<List<IComparingCondition>> GetComparingConditions(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// fastSearch is optional and defaults to false, as in the grouped-scope overload below.
    /// </summary>
    Task<IPaginatedList<IPropertySearchResultObject>> GetSearchResultAsync(IIdentifiableObject requestSearchArea, IComplexConditionRequest requestCondition,
        IAblePropertyValuesRequest values, int pageNumber, int pageSize, bool fastSearch = false, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IPropertySearchResultObject>> GetComplexOwnerScopeSearchResultAsync(IGroupedPropertyOwnerScope groupedOwnerScope,
        IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values, int pageNumber, int pageSize, bool fastSearch = false, CancellationToken cancellationToken = default);

    Task<IPropertySearchResultObject> GetSearchResultItemAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves under a caller-given name; GetStoredConditionsListAsync returns named objects, and a
    /// single stored condition is read or deleted through an identifier request.
    /// </summary>
    Task SaveSearchConditionsAsync(string name, IIdentifiableObject ownerScope, IComplexConditionRequest requestCondition, IAblePropertyValuesRequest values,
        CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetStoredConditionsListAsync(CancellationToken cancellationToken = default);

    Task<IStoredCondition> GetStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task DeleteStoredConditionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IPropertySearchResultObject>> GetCompabilityElementsAsync(int elementId, int linkDefinitionEndId, int pageNumber, int pageSize, CancellationToken cancellationToken = default);
}
