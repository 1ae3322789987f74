/*
 * Routes create, read, update and delete requests for property definition groups to the group data
 * service, with one POST action per operation. Every action awaits GetApi with the request's token
 * before it touches the service, and nothing is held between requests. Reads return the service's
 * objects or lists as they come, while Delete and DeleteMany end with an empty response.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The groups of property definitions.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class PropertyDefinitionGroupController : WebApiControllerBase
{
    public PropertyDefinitionGroupController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IPropertyDefinitionGroup> Create(ICreatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Parent and GroupName are passed positionally, parent first.
        return await api.GetPropertyDefinitionGroupDataService().CreateAsync(request.Parent, request.GroupName, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId is taken from the delete request, whereas the definition and reference
        // controllers hand the whole IDeleteRequest to their services.
        await api.GetPropertyDefinitionGroupDataService().DeleteGroupAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("DeleteMany")]
    public async Task DeleteMany(IDeleteManyPropertyDefinitionGroupsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The GroupIds collection goes to the service in one call, not as one DeleteGroupAsync
        // call per id.
        await api.GetPropertyDefinitionGroupDataService().DeleteManyGroupsAsync(request.GroupIds, cancellationToken);
    }

    [HttpPost("GetAllInCatalog")]
    public async Task<List<IPropertyDefinitionGroup>> GetAllInCatalog(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request body, only the token, and returns the list the service gives back.
        return await api.GetPropertyDefinitionGroupDataService().GetAllInCatalogAsync(cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IPropertyDefinitionGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Uses ObjectId of the identifier request as the single argument to GetByGroupAsync.
        return await api.GetPropertyDefinitionGroupDataService().GetByGroupAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IPropertyDefinitionGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionGroupDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IPropertyDefinitionGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionGroupDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IPropertyDefinitionGroup> Update(IUpdatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Passes the whole request to UpdateGroupAsync and returns the group it gives back.
        return await api.GetPropertyDefinitionGroupDataService().UpdateGroupAsync(request, cancellationToken);
    }
}
