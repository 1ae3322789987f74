using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// All the measures of the storage as one JSON document; a caller who has not signed in reads them from the storage it names.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class MeasureController : WebApiControllerBase
{
    public MeasureController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [AllowAnonymous]
    [HttpPost("GetAll")]
    public async Task<string> GetAll(IGetAllMeasureRequest request, CancellationToken cancellationToken)
    {
        if (User.Identity?.IsAuthenticated != true)
        {
            return await Services.GetRequiredService<IAnonymousPolynomApiService>().GetApi(request.StorageName).GetMeasureRepository().GetAllAsync(cancellationToken);
        }
        var api = await GetApi(cancellationToken);
        return await api.GetMeasureDataService().GetAllAsync(cancellationToken);
    }
}
