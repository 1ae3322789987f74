/*
 * Declares the all-part-sizes operations of one user's context: availability, class info, filter
 * values and tables, filtered columns, object info and element creation. Most lookups take an
 * IGetByIdRequest, while creation and object info each come in two overloads, one keyed by a
 * factory-element request and one by filters.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The all part sizes data service of one user's API context.
/// </summary>
public interface IAllPartSizesDataService : IDataService
{
    /// <summary>
    /// Takes the same IGetByIdRequest type as GetClassInfoAsync, GetFilterValuesAsync,
    /// GetFilterTablesAsync and GetFilteredColumnAsync.
    /// </summary>
    Task<bool> IsAvailableAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<IGetClassInfoResponse> GetClassInfoAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// The only method here with no default for its cancellation token, so callers must pass one.
    /// </summary>
    Task<IGetDataByConstructorLocationResponse> GetDataByConstructorLocation(IGetDataByConstructorLocationRequest request, CancellationToken cancellationToken);

    Task<IGetFilterValuesResponse> GetFilterValuesAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<IGetFilterTableResponse> GetFilterTablesAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Both CreateAsync overloads, the factory-element one and the filter one, return the same
    /// result type.
    /// </summary>
    Task<ICreateElementAllPartSizesAsync> CreateAsync(ICreateFactoryElementRequest request, CancellationToken cancellationToken = default);

    Task<ICreateElementAllPartSizesAsync> CreateAsync(ICreateByFiltersRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Both GetObjectInfoAsync overloads, the factory-element one and the filter one, likewise
    /// share one result type.
    /// </summary>
    Task<IGetAllPartSizesObjectInfo> GetObjectInfoAsync(ICreateFactoryElementRequest request, CancellationToken cancellationToken = default);

    Task<IGetFilteredColumnValuesResponse> GetFilteredColumnValuesAsync(IGetFilterColumnValuesRequest request, CancellationToken cancellationToken = default);

    Task<IGetAllPartSizesObjectInfo> GetObjectInfoAsync(IGetObjectInfoByFiltersRequest request, CancellationToken cancellationToken = default);

    Task<IGetFilterColumnResponse> GetFilteredColumnAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);
}
