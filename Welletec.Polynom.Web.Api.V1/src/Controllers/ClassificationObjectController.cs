using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// Any object of the classification: its locations, parent groups, access rights and class id.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ClassificationObjectController : WebApiControllerBase
{
    public ClassificationObjectController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetAccessRights")]
    public async Task<List<IClassificationAccessRight>> GetAccessRights(IAccessRightsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetAccessRightsAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IClassificationObject> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IClassificationObject> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IClassificationObject> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetLocation")]
    [Produces("text/plain")]
    public async Task<string> GetLocation(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetLocationAsync(request, cancellationToken);
    }

    [HttpPost("GetLocations")]
    public async Task<IGetLocationsResponse> GetLocations(IGetLocationsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetLocationsAsync(request, cancellationToken);
    }

    [HttpPost("GetMultiClassificationElements")]
    public async Task<ILinkedElement> GetMultiClassificationElements(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetMultiClassificationElementsAsync(request, cancellationToken);
    }

    [HttpPost("GetMultiClassificationPaths")]
    public async Task<List<List<INamedObject>>> GetMultiClassificationPaths(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetMultiClassificationPathsAsync(request, cancellationToken);
    }

    [HttpPost("GetParentGroups")]
    public async Task<List<IClassificationObject>> GetParentGroups(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetClassificationObjectDataService().GetParentGroupsAsync(request, cancellationToken);
    }

    [HttpPost("UpdateClassId")]
    public async Task UpdateClassId(IUpdateClassIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetClassificationObjectDataService().UpdateClassId(request, cancellationToken);
    }
}
