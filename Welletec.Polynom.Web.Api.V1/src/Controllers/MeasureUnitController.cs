/*
 * Serves units of measure to signed-in users and, for the lookups by code, by entity and by id, to
 * callers without a sign-in. The lookups branch on IsAnonymous. An anonymous caller gets the unit
 * repository of the storage named in the request, without GetApi. A signed-in caller gets the
 * measure unit data service of this request's api object. Both branches receive the same fields
 * unpacked from the request. Create, Delete and Update stay behind the class-level Authorize.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The units of measure of the measure entities; a caller who has not signed in reads them from the storage it names.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class MeasureUnitController : WebApiControllerBase
{
    public MeasureUnitController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// True when the request comes without a signed-in user.
    /// </summary>
    private bool IsAnonymous => User.Identity?.IsAuthenticated != true;

    private IAnonymousMeasureUnitDataService GetAnonymousService(string storageName)
    {
        // Resolves the anonymous api service on each call, and the repository it returns is bound
        // to the given storage name.
        return Services.GetRequiredService<IAnonymousPolynomApiService>().GetApi(storageName).GetMeasureUnitRepository();
    }

    /// <summary>
    /// Creates a unit in the measure entity the request names.
    /// </summary>
    [HttpPost("Create")]
    public async Task<IMeasureUnit> Create(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The measure entity is named by request.ObjectId, and the new unit is returned.
        return await api.GetMeasureUnitDataService().CreateAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId is taken from the delete request.
        await api.GetMeasureUnitDataService().DeleteAsync(request.ObjectId, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetByCode")]
    public async Task<IMeasureUnit> GetByCode(IGetByCodeMeasureUnitRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            // Apart from StorageName, only Code is read, and StorageName matters only on this
            // anonymous path.
            return await GetAnonymousService(request.StorageName).GetByCodeAsync(request.Code, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureUnitDataService().GetByCodeAsync(request.Code, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetByEntity")]
    public async Task<List<IMeasureUnit>> GetByEntity(IGetByEntityMeasureUnitRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            // request.ObjectId names the measure entity, so the result is the units of that one
            // entity.
            return await GetAnonymousService(request.StorageName).GetUnitsByEntityIdAsync(request.ObjectId, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureUnitDataService().GetUnitsByEntityIdAsync(request.ObjectId, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetById")]
    public async Task<IMeasureUnit> GetById(IGetByIdMeasureUnitRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            // ObjectId and TypeId are passed as separate arguments on both paths.
            return await GetAnonymousService(request.StorageName).GetByIdAsync(request.ObjectId, request.TypeId, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureUnitDataService().GetByIdAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IMeasureUnit> Update(IUpdateMeasureUnitRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Forwards the whole request, unlike Create and Delete, which pass only ObjectId.
        return await api.GetMeasureUnitDataService().UpdateAsync(request, cancellationToken);
    }
}
