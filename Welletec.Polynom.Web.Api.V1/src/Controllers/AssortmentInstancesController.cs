using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The assortment instances of the materials and assortments.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class AssortmentInstancesController : WebApiControllerBase
{
    public AssortmentInstancesController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Count")]
    public async Task<int> Count(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentInstancesDataService().CountAsync(request, cancellationToken);
    }

    [HttpPost("Create")]
    public async Task<List<IElement>> Create(ICreateAssortmentInstanceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentInstancesDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("Get")]
    public async Task<List<IAssortmentInstance>> Get(IGetAssortmentInstanceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentInstancesDataService().GetAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetLinkedObjects")]
    [Consumes("application/xml")]
    public async Task<IAssortmentInstanceLinkablesResponse> GetLinkedObjects([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentInstancesDataService().GetLinkedObjectsAsync(location, cancellationToken);
    }

    [HttpPost("GetPath")]
    public async Task<List<INamedObject>> GetPath(IGetPathAssortmentInstanceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentInstancesDataService().GetPathAsync(request, cancellationToken);
    }
}
