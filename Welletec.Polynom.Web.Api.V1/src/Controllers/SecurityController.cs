/*
 * Reads and edits the rights that roles hold on structure items, catalogues, groups and the
 * concepts within groups. Each action awaits GetApi with the request's cancellation token and then
 * calls one method of the security data service from the returned api object, forwarding request
 * fields as they are. Actions without a result reply with an empty success body once the service
 * call completes. Any exception from the service propagates out of the action unhandled here.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The rights of the roles on references, catalogues, groups and the concepts of groups.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class SecurityController : WebApiControllerBase
{
    public SecurityController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddConcept")]
    public async Task<IConcept> AddConcept(IGroupConceptsEditRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the concept the service gives back for the group. RemoveConcept takes the same
        // request type and the same two fields but returns nothing.
        return await api.GetSecurityDataService().AddSecurityForConcept(request.GroupIdentifier, request.ConceptId, cancellationToken);
    }

    [HttpPost("AddRight")]
    public async Task AddRight(IAddRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // AddRight and AddRightCatalog take the same IAddRightRequest and forward the same two
        // fields. Only the route decides whether AddRight or AddCatalogRight runs, so the caller
        // must pick the route that matches the item.
        await api.GetSecurityDataService().AddRight(request.StructureItem, request.AccessSubject, cancellationToken);
    }

    [HttpPost("AddRightCatalog")]
    public async Task AddRightCatalog(IAddRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetSecurityDataService().AddCatalogRight(request.StructureItem, request.AccessSubject, cancellationToken);
    }

    [HttpPost("GetCatalogRights")]
    public async Task<List<IStructureRight>> GetCatalogRights(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetSecurityDataService().GetCatalogSecurityRights(request, cancellationToken);
    }

    [HttpPost("GetGroupRights")]
    public async Task<IGroupSecurity> GetGroupRights(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // A group's rights come back as one IGroupSecurity object, while a catalogue's rights come
        // back as a list of IStructureRight.
        return await api.GetSecurityDataService().GetGroupSecurityRights(request, cancellationToken);
    }

    [HttpPost("GetRolesByReference")]
    public async Task<List<IRole>> GetRolesByReference(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole identifier request goes to GetRolesAsync. RoleController.GetAll, by contrast,
        // lists roles without any identifier.
        return await api.GetSecurityDataService().GetRolesAsync(request, cancellationToken);
    }

    [HttpPost("RemoveConcept")]
    public async Task RemoveConcept(IGroupConceptsEditRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetSecurityDataService().RemoveSecurityForConcept(request.GroupIdentifier, request.ConceptId, cancellationToken);
    }

    [HttpPost("RemoveRight")]
    public async Task RemoveRight(IRemoveRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Like AddRight, removing a right needs both the structure item and the access subject.
        // RemoveRightCatalog differs only in calling RemoveCatalogRight.
        await api.GetSecurityDataService().RemoveRight(request.StructureItem, request.AccessSubject, cancellationToken);
    }

    [HttpPost("RemoveRightCatalog")]
    public async Task RemoveRightCatalog(IRemoveRightRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetSecurityDataService().RemoveCatalogRight(request.StructureItem, request.AccessSubject, cancellationToken);
    }

    [HttpPost("UpdateCatalogRightSettings")]
    public async Task UpdateCatalogRightSettings(ICatalogRightSettingsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetSecurityDataService().EditCatalogRightSettings(request.CatalogIdentifier, request.Right, cancellationToken);
    }

    [HttpPost("UpdateConceptRightSettings")]
    public async Task UpdateConceptRightSettings(IConceptRightSettingsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Concept settings are addressed by group identifier plus concept id, the same pair
        // AddConcept and RemoveConcept use. Catalogue and group settings need only one identifier.
        await api.GetSecurityDataService().EditConceptRightSettings(request.GroupIdentifier, request.ConceptId, request.Right, cancellationToken);
    }

    [HttpPost("UpdateGroupRightSettings")]
    public async Task UpdateGroupRightSettings(IGroupRightSettingsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetSecurityDataService().EditGroupRightSettings(request.GroupIdentifier, request.StructureRight, cancellationToken);
    }
}
