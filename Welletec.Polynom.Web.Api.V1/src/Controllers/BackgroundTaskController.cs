using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The background tasks of the signed-in user's session: started here, they report their progress through the
/// events hub.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class BackgroundTaskController : WebApiControllerBase
{
    private readonly IPolynomApiEventsHub _polynomApiEventsHub;

    public BackgroundTaskController(IPolynomAuthorizationService polynomAuthorizationService, IPolynomApiEventsHub polynomApiEventsHub, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
        _polynomApiEventsHub = polynomApiEventsHub;
    }

    [HttpPost("AddRightForReference")]
    public async Task AddRightForReference(IAddRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        api.BackgroundTaskService.StartJob(api.BackgroundTaskService.AddRightForReference(request.StructureItem, request.AccessSubject, _polynomApiEventsHub));
    }

    [HttpPost("Cancel")]
    public async Task Cancel(ICancelBackgroundTaskRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        api.BackgroundTaskService.Cancel(request.BackgroundTaskId);
    }

    [HttpPost("GetAll")]
    public async Task<List<BackgroundTaskInfo>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return api.BackgroundTaskService.GetAll();
    }

    [HttpPost("RemoveRightForReference")]
    public async Task RemoveRightForReference(IRemoveRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        api.BackgroundTaskService.StartJob(api.BackgroundTaskService.RemoveRightForReference(request.StructureItem, request.AccessSubject, _polynomApiEventsHub));
    }

    [HttpPost("SubscribeOnStructureItem")]
    public async Task SubscribeOnStructureItem(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        api.BackgroundTaskService.StartJob(api.BackgroundTaskService.SubscribeOnStructureItem(request, _polynomApiEventsHub));
    }
}
