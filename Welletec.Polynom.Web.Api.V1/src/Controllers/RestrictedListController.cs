/*
 * Manages restricted lists by forwarding each POST action to the restricted list data service once
 * GetApi has been awaited with the request's token. The actions cover the list itself, its owners,
 * the items set for group property owners, and role items. GetAll and GetByUser return paginated
 * lists, while the others return single objects, plain lists or nothing. No state is held between
 * requests.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The restricted lists: their owners, the items of the owners and what the roles are given of them.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class RestrictedListController : WebApiControllerBase
{
    public RestrictedListController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddOwner")]
    public async Task AddOwner(IAddOwnerRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetRestrictedListDataService().AddOwnerAsync(request, cancellationToken);
    }

    [HttpPost("Create")]
    public async Task<IRestrictedList> Create(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Create takes no request body, so the service receives nothing but the token, and the
        // list it returns is sent back.
        return await api.GetRestrictedListDataService().CreateAsync(cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetRestrictedListDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetAll")]
    public async Task<IPaginatedList<IRestrictedList>> GetAll(IGetAllRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The request is passed whole, and the IPaginatedList the service returns is sent back
        // unchanged. Unlike GetAll in the reference controller, this one takes a request body.
        return await api.GetRestrictedListDataService().GetAllAsync(request, cancellationToken);
    }

    [HttpPost("GetByCode")]
    public async Task<IRestrictedList> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike GetByCode for property definitions, which passes only request.Code, this action
        // passes the whole code request.
        return await api.GetRestrictedListDataService().GetByCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroupPropertyOwner")]
    public async Task<List<IRestrictedListGroupPropertyOwnerItem>> GetByGroupPropertyOwner(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The route is GetByGroupPropertyOwner but the service method is GetByPropertyOwnerAsync.
        // The result is a list of group property owner items.
        return await api.GetRestrictedListDataService().GetByPropertyOwnerAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IRestrictedList> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetRestrictedListDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUser")]
    public async Task<IPaginatedList<IRestrictedList>> GetByUser(IGetByUserRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes a user-specific request and returns the same paginated shape as GetAll.
        return await api.GetRestrictedListDataService().GetByUserAsync(request, cancellationToken);
    }

    [HttpPost("GetOwners")]
    public async Task<List<IIdentifiableObject>> GetOwners(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetOwners, GetRoleItems and GetStatistics all take an identifier request and return
        // List<IIdentifiableObject>, so the response type alone does not tell them apart.
        return await api.GetRestrictedListDataService().GetOwnersAsync(request, cancellationToken);
    }

    [HttpPost("GetRoleItem")]
    public async Task<IRestrictedListRole> GetRoleItem(IGetRoleItemRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns a single IRestrictedListRole, the same type UpdateRoleItem returns, for its own
        // request type.
        return await api.GetRestrictedListDataService().GetRoleItemAsync(request, cancellationToken);
    }

    [HttpPost("GetRoleItems")]
    public async Task<List<IIdentifiableObject>> GetRoleItems(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetRestrictedListDataService().GetRoleItemsAsync(request, cancellationToken);
    }

    [HttpPost("GetStatistics")]
    public async Task<List<IIdentifiableObject>> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetRestrictedListDataService().GetStatisticsAsync(request, cancellationToken);
    }

    [HttpPost("RemoveOwner")]
    public async Task RemoveOwner(IRemoveOwnerRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Pairs with AddOwner: both pass their request whole and return nothing.
        await api.GetRestrictedListDataService().RemoveOwnerAsync(request, cancellationToken);
    }

    [HttpPost("SetItem")]
    public async Task<IRestrictedListGroupPropertyOwnerItem> SetItem(ISetItemRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the group property owner item from the service, which is the element type
        // GetByGroupPropertyOwner lists.
        return await api.GetRestrictedListDataService().SetItemAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IRestrictedList> Update(IUpdateRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Passes the whole update request and returns the list the service gives back.
        return await api.GetRestrictedListDataService().UpdateAsync(request, cancellationToken);
    }

    [HttpPost("UpdateRoleItem")]
    public async Task<IRestrictedListRole> UpdateRoleItem(IUpdateRoleRestrictedListRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the role item the service gives back for the update request.
        return await api.GetRestrictedListDataService().UpdateRoleItemAsync(request, cancellationToken);
    }
}
