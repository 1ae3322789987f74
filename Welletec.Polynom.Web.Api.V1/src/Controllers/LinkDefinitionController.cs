/*
 * Manages link definitions, their groups and the comparing conditions attached to them, all
 * through authorized POST endpoints. Every action first awaits GetApi and then calls the link
 * definition data service of the returned api object, so a failure in GetApi ends the request
 * before any data call. Some actions pass the request object whole, while others unpack only the
 * fields the service method takes. For the second kind, a new field on the request type has no
 * effect until the call passes it on. The controller keeps no state of its own between calls.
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
/// The link definitions, their groups and their comparing conditions.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class LinkDefinitionController : WebApiControllerBase
{
    /// <summary>
    /// The constructor only hands both dependencies to the base class, which the actions rely on
    /// for GetApi.
    /// </summary>
    public LinkDefinitionController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// Adds a qualifier to the comparing condition definition end that
    /// ComparingConditionDefinitionEndId names. RemovePropertyQualifier takes the same request type
    /// and the same two fields.
    /// </summary>
    [HttpPost("AddPropertyQualifier")]
    public async Task<ISearchPropertyQualifier> AddPropertyQualifier(IEditPropertyQualifiersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().AddPropertyQualifierAsync(request.ComparingConditionDefinitionEndId, request.PropertyQualifierIdentifier, cancellationToken);
    }

    /// <summary>
    /// Returns the service's answer as a bare boolean body, and the request goes through unchanged.
    /// </summary>
    [HttpPost("CheckElementExistInScope")]
    public async Task<bool> CheckElementExistInScope(ICheckElementExistInScopeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().CheckElementExistInScopeAsync(request, cancellationToken);
    }

    /// <summary>
    /// Only LinkDefinition and Name are read from the request. Code, the mandatory flag, the
    /// operation and the options are not set here; UpdateComparingConditionDefinition is the action
    /// that passes them.
    /// </summary>
    [HttpPost("CreateComparingConditionDefinition")]
    public async Task<IComparingConditionDefinition> CreateComparingConditionDefinition(ICreateComparingConditionDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().CreateComparingConditionDefinitionAsync(request.LinkDefinition, request.Name, cancellationToken);
    }

    /// <summary>
    /// Creates a group called request.Name under request.ParentLinkDefGroup and returns it typed
    /// only as IClassifiableObject, not as a link definition.
    /// </summary>
    [HttpPost("CreateLinkDefGroup")]
    public async Task<IClassifiableObject> CreateLinkDefGroup(ICreateLinkDefGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().CreateLinkDefGroupAsync(request.Name, request.ParentLinkDefGroup, cancellationToken);
    }

    /// <summary>
    /// The new definition takes SourceName and DestinationName as its two names and is placed under
    /// request.ParentLinkDefGroup.
    /// </summary>
    [HttpPost("CreateLinkDefinition")]
    public async Task<ILinkDefinition> CreateLinkDefinition(ICreateLinkDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().CreateLinkDefinitionAsync(request.SourceName, request.DestinationName, request.ParentLinkDefGroup, cancellationToken);
    }

    /// <summary>
    /// The endpoint is called Delete but it calls RemoveComparingConditionDefinitionAsync, and the
    /// identifier request is forwarded whole.
    /// </summary>
    [HttpPost("DeleteComparingConditionDefinition")]
    public async Task DeleteComparingConditionDefinition(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkDefinitionDataService().RemoveComparingConditionDefinitionAsync(request, cancellationToken);
    }

    [HttpPost("DeleteLinkDefinition")]
    public async Task DeleteLinkDefinition(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkDefinitionDataService().DeleteLinkDefinitionAsync(request, cancellationToken);
    }

    /// <summary>
    /// Unlike GetByCode, which passes only request.Code, this forwards the whole absolute-code
    /// request to the service.
    /// </summary>
    [HttpPost("GetByAbsoluteCode")]
    public async Task<ILinkDefinition> GetByAbsoluteCode(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetByAbsoluteCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByCode")]
    public async Task<ILinkDefinition> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetByCodeAsync(request.Code, cancellationToken);
    }

    /// <summary>
    /// Forwards the whole IGetByIdRequest, whereas LinkInstanceController.GetById unpacks ObjectId
    /// and TypeId.
    /// </summary>
    [HttpPost("GetById")]
    public async Task<ILinkDefinition> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// Finds the definition to which the link definition end, named by the identifier, belongs.
    /// </summary>
    [HttpPost("GetByLinkDefinitionEnd")]
    public async Task<ILinkDefinition> GetByLinkDefinitionEnd(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetByLinkDefinitionEndAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<ILinkDefinition> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// Returns plain named objects for the conditions found by code, not full comparing condition
    /// definitions.
    /// </summary>
    [HttpPost("GetCompabilityConditionsByCode")]
    public async Task<List<INamedObject>> GetCompabilityConditionsByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetCompabilityConditionsByCodeAsync(request.Code, cancellationToken);
    }

    /// <summary>
    /// Returns compare operation metadata for the object the identifier names, and the request is
    /// forwarded whole.
    /// </summary>
    [HttpPost("GetCompareOperationsMetadata")]
    public async Task<List<ICompareOperationMetadata>> GetCompareOperationsMetadata(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetCompareOperationsMetadataAsync(request, cancellationToken);
    }

    [HttpPost("GetComparingConditionDefinitions")]
    public async Task<List<IComparingConditionDefinition>> GetComparingConditionDefinitions(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetComparingConditionDefinitionsAsync(request, cancellationToken);
    }

    /// <summary>
    /// Calls GetLinkDefinitionPathAsync and returns the path as a list of named objects.
    /// </summary>
    [HttpPost("GetPath")]
    public async Task<List<INamedObject>> GetPath(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().GetLinkDefinitionPathAsync(request, cancellationToken);
    }

    /// <summary>
    /// Mirrors AddPropertyQualifier with the same two fields but returns nothing, so a caller who
    /// wants the remaining qualifiers must read again.
    /// </summary>
    [HttpPost("RemovePropertyQualifier")]
    public async Task RemovePropertyQualifier(IEditPropertyQualifiersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkDefinitionDataService().RemovePropertyQualifierAsync(request.ComparingConditionDefinitionEndId, request.PropertyQualifierIdentifier, cancellationToken);
    }

    /// <summary>
    /// Unpacks six values into EditComparingConditionDefinitionAsync by position: the definition,
    /// Name, Code, IsMandatory, Operation and Options. If the parameter order changes on either
    /// side, this call must change to match.
    /// </summary>
    [HttpPost("UpdateComparingConditionDefinition")]
    public async Task<IComparingConditionDefinition> UpdateComparingConditionDefinition(IUpdateComparingConditionDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkDefinitionDataService().EditComparingConditionDefinitionAsync(request.ComparingConditionDefinition, request.Name, request.Code, request.IsMandatory, request.Operation, request.Options, cancellationToken);
    }
}
