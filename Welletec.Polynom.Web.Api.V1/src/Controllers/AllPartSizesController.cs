using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The elements made from the constructor tables of the element classes.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class AllPartSizesController : WebApiControllerBase
{
    public AllPartSizesController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<ICreateElementAllPartSizesAsync> Create(ICreateFactoryElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateByFilters")]
    public async Task<ICreateElementAllPartSizesAsync> CreateByFilters(ICreateByFiltersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("GetClassInfo")]
    public async Task<IGetClassInfoResponse> GetClassInfo(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetClassInfoAsync(request, cancellationToken);
    }

    [HttpPost("GetDataByConstructorLocation")]
    public async Task<IGetDataByConstructorLocationResponse> GetDataByConstructorLocation(IGetDataByConstructorLocationRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetDataByConstructorLocation(request, cancellationToken);
    }

    [HttpPost("GetFilteredColumn")]
    public async Task<IGetFilterColumnResponse> GetFilteredColumn(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetFilteredColumnAsync(request, cancellationToken);
    }

    [HttpPost("GetFilteredColumnValues")]
    public async Task<IGetFilteredColumnValuesResponse> GetFilteredColumnValues(IGetFilterColumnValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetFilteredColumnValuesAsync(request, cancellationToken);
    }

    [HttpPost("GetFilterTables")]
    public async Task<IGetFilterTableResponse> GetFilterTables(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetFilterTablesAsync(request, cancellationToken);
    }

    [HttpPost("GetFilterValues")]
    public async Task<IGetFilterValuesResponse> GetFilterValues(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetFilterValuesAsync(request, cancellationToken);
    }

    [HttpPost("GetObjectInfo")]
    public async Task<IGetAllPartSizesObjectInfo> GetObjectInfo(ICreateFactoryElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetObjectInfoAsync(request, cancellationToken);
    }

    [HttpPost("GetObjectInfoByFilters")]
    public async Task<IGetAllPartSizesObjectInfo> GetObjectInfoByFilters(IGetObjectInfoByFiltersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().GetObjectInfoAsync(request, cancellationToken);
    }

    [HttpPost("IsAvailable")]
    public async Task<bool> IsAvailable(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAllPartSizesDataService().IsAvailableAsync(request, cancellationToken);
    }
}
