/*
 * Forwards property definition operations to the property definition data service: creating and
 * updating definitions, keeping their items and columns, moving them between groups, and reading
 * them by several keys. Each action first awaits GetApi and then calls the service on the object
 * it returns, so the api exists before any service call and the same token reaches both steps.
 * Some actions pass the whole request object while others unpack its fields into positional
 * arguments, and those calls must keep the service's argument order. Actions without a result end
 * with an empty success response unless the service throws.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The property definitions.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class PropertyDefinitionController : WebApiControllerBase
{
    public PropertyDefinitionController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddColumn")]
    public async Task AddColumn(IAddColumnRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyDefinitionDataService().AddColumnAsync(request.Identifier, request.ColumnIdentifier, cancellationToken);
    }

    [HttpPost("AddItem")]
    public async Task AddItem(IAddItemRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // All four typed value fields are passed on every call, whether or not the request filled
        // them, together with the description.
        await api.GetPropertyDefinitionDataService().AddItemAsync(request.Identifier, request.StringValue, request.IntegerValue, request.DoubleValue, request.BoolValue, request.Description, cancellationToken);
    }

    [HttpPost("Create")]
    public async Task<IPropertyDefinition> Create(ICreatePropertyDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Six fields are unpacked in a fixed positional order: group, type, name, description,
        // code, measure entity. If two of them share a type, swapping them would still compile and
        // send the wrong values.
        return await api.GetPropertyDefinitionDataService().CreateAsync(request.GroupId, request.TypeId, request.Name, request.Description, request.Code, request.MeasureEntityId, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyDefinitionDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetByAbsoluteCode")]
    public async Task<IPropertyDefinition> GetByAbsoluteCode(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionDataService().GetByAbsoluteCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByCode")]
    public async Task<IPropertyDefinitionWithItems> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only the code string is forwarded, and the result type carries the items, as with
        // GetById, GetByName and GetByUid.
        return await api.GetPropertyDefinitionDataService().GetByCodeAsync(request.Code, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IPropertyDefinition>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId is used from the identifier request and its TypeId is ignored here, unlike
        // GetUsage, which forwards both.
        return await api.GetPropertyDefinitionDataService().GetByGroupAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IPropertyDefinitionWithItems> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByName")]
    public async Task<IPropertyDefinitionWithItems> GetByName(IGetByNameRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionDataService().GetByNameAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IPropertyDefinitionWithItems> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyDefinitionDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    [HttpPost("GetMoveToGroup")]
    public async Task<bool> GetMoveToGroup(IGetMoveToGroupPropertyDefinitionGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the bool from CanMoveToGroupAsync. Group must be present, because its ObjectId
        // is read before the service is called, and a null Group throws NullReferenceException.
        return await api.GetPropertyDefinitionDataService().CanMoveToGroupAsync(request.Identifier, request.Group.ObjectId, cancellationToken);
    }

    [HttpPost("GetUsage")]
    public async Task<IPropertyDefinitionUsage> GetUsage(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Both ObjectId and TypeId of the identifier request are forwarded, in that order.
        return await api.GetPropertyDefinitionDataService().GetPropertyDefinitionUsageAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("RemoveColumn")]
    public async Task RemoveColumn(IRemoveColumnRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyDefinitionDataService().RemoveColumnAsync(request.Identifier, request.ColumnIdentifier, cancellationToken);
    }

    [HttpPost("RemoveItem")]
    public async Task RemoveItem(IRemoveItemRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Passes the same four typed value fields as AddItem, but no description.
        await api.GetPropertyDefinitionDataService().RemoveItemAsync(request.Identifier, request.StringValue, request.IntegerValue, request.DoubleValue, request.BoolValue, cancellationToken);
    }

    [HttpPost("SetMoveToGroup")]
    public async Task SetMoveToGroup(ISetMoveToGroupPropertyDefinitionGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Reads Group.ObjectId just as GetMoveToGroup does, so the same null rule applies. This
        // action does not call CanMoveToGroupAsync first, so a client that wants that answer calls
        // GetMoveToGroup beforehand.
        await api.GetPropertyDefinitionDataService().MoveToGroupAsync(request.Identifier, request.Group.ObjectId, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IPropertyDefinition> Update(IUpdatePropertyDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Forwards both TypeId and Type along with the descriptive fields: seven values in
        // positional order ahead of the token.
        return await api.GetPropertyDefinitionDataService().UpdateAsync(request.ObjectId, request.TypeId, request.Type, request.Name, request.Description, request.Code, request.MeasureEntityId, cancellationToken);
    }

    [HttpPost("UpdateColumn")]
    public async Task UpdateColumn(IUpdateColumnRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // UpdateColumn passes the whole request, whereas AddColumn and RemoveColumn unpack
        // Identifier and ColumnIdentifier.
        await api.GetPropertyDefinitionDataService().UpdateColumnAsync(request, cancellationToken);
    }
}
