/*
 * Serves measure entities to signed-in users and, for the read actions, to callers without a
 * sign-in. Each read first checks IsAnonymous. If no user is authenticated, it resolves the
 * anonymous api service, opens the repository of the storage named in the request and returns from
 * it without calling GetApi. Otherwise it uses the measure entity data service of this request's
 * api object. Create, Update and Delete carry no AllowAnonymous, so the class-level Authorize
 * limits them to signed-in users.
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
/// The measure entities (physical quantities); a caller who has not signed in reads them from the storage it names.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class MeasureEntityController : WebApiControllerBase
{
    public MeasureEntityController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// True when the request comes without a signed-in user.
    /// </summary>
    private bool IsAnonymous => User.Identity?.IsAuthenticated != true;

    /// <summary>
    /// Resolves the anonymous api service from Services on each call and returns the measure entity
    /// repository for the given storage name.
    /// </summary>
    private IAnonymousMeasureEntityDataService GetAnonymousService(string storageName)
    {
        return Services.GetRequiredService<IAnonymousPolynomApiService>().GetApi(storageName).GetMeasureEntityRepository();
    }

    [HttpPost("Create")]
    public async Task<IMeasureEntity> Create(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request body, so the service alone decides the new entity's contents.
        return await api.GetMeasureEntityDataService().CreateAsync(cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetMeasureEntityDataService().DeleteAsync(request, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetAll")]
    public async Task<List<IMeasureEntity>> GetAll(IGetAllMeasureEntityRequest request, CancellationToken cancellationToken)
    {
        // Checked before GetApi so that an anonymous caller never reaches it; the authenticated
        // branch ignores request.StorageName.
        if (IsAnonymous)
        {
            return await GetAnonymousService(request.StorageName).GetAllAsync(cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureEntityDataService().GetAllAsync(cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetByCode")]
    public async Task<IMeasureEntity> GetByCode(IGetByCodeMeasureEntityRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            // Both branches receive the same request object, but StorageName is used only on this
            // anonymous path.
            return await GetAnonymousService(request.StorageName).GetByCodeAsync(request, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureEntityDataService().GetByCodeAsync(request, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetById")]
    public async Task<IMeasureEntity> GetById(IGetByIdMeasureEntityRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            return await GetAnonymousService(request.StorageName).GetByIdAsync(request, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureEntityDataService().GetByIdAsync(request, cancellationToken);
    }

    [AllowAnonymous]
    [HttpPost("GetByUid")]
    public async Task<IMeasureEntity> GetByUid(IGetByUidMeasureEntityRequest request, CancellationToken cancellationToken)
    {
        if (IsAnonymous)
        {
            // Follows the same pattern as GetByCode and GetById: the whole request goes to the
            // repository or to the data service.
            return await GetAnonymousService(request.StorageName).GetByUidAsync(request, cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureEntityDataService().GetByUidAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IMeasureEntity> Update(IUpdateMeasureEntityRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the entity as the service hands it back after the change.
        return await api.GetMeasureEntityDataService().UpdateAsync(request, cancellationToken);
    }
}
