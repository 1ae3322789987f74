/*
 * Exposes version 1 HTTP POST endpoints for concepts: creating them, finding them by id, uid, code
 * or absolute code, and listing them page by page. It also lists sub- and super-concepts, property
 * sources and statistics, and manages appointed concepts with their flags and positions. Every
 * action follows one pattern. It awaits GetApi from the base class with the request's cancellation
 * token, asks the returned api object for its concept data service, and forwards the bound request
 * and token to the matching async method. The controller holds no state of its own, and results
 * reach the client as the service returns them.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The concepts: the sets of property sources that objects realize.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ConceptController : WebApiControllerBase
{
    /// <summary>
    /// The body is empty because all dependencies go to the base class; the concept data service is
    /// reached on each call through GetApi rather than injected here.
    /// </summary>
    public ConceptController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// AddAppointedConcept and SetOrderDirection return an IAppointedConceptsResponse, the same
    /// type GetByConceptAppointer reads. RemoveAppointedConcept and UpdatePositions return nothing.
    /// </summary>
    [HttpPost("AddAppointedConcept")]
    public async Task<IAppointedConceptsResponse> AddAppointedConcept(IAddAppointedConceptRequest request, CancellationToken cancellationToken)
    {
        // GetApi is awaited before the concept data service is touched, so an exception from
        // GetApi ends the action before any service method runs.
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().AddAppointedConceptAsync(request, cancellationToken);
    }

    /// <summary>
    /// Nothing in the request is checked here; the created concept is returned exactly as
    /// CreateAsync gives it.
    /// </summary>
    [HttpPost("Create")]
    public async Task<IConcept> Create(ICreateConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().CreateAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetAll is the only action in this controller whose result is a PaginatedList. The other list
    /// actions return plain lists of IIdentifiableObject.
    /// </summary>
    [HttpPost("GetAll")]
    public async Task<PaginatedList<IConcept>> GetAll(IGetAllConceptsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetAllAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetAllSubConcepts and GetSubConcepts take the same identifier request but call separate
    /// service methods. The same holds for GetAllSuperConcepts. Two actions may not share one route
    /// template, so keep the route strings distinct when renaming.
    /// </summary>
    [HttpPost("GetAllSubConcepts")]
    public async Task<List<IIdentifiableObject>> GetAllSubConcepts(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetAllSubConceptsAsync(request, cancellationToken);
    }

    [HttpPost("GetAllSuperConcepts")]
    public async Task<List<IIdentifiableObject>> GetAllSuperConcepts(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetAllSuperConceptsAsync(request, cancellationToken);
    }

    [HttpPost("GetAppointers")]
    public async Task<List<IIdentifiableObject>> GetAppointers(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetAppointersAsync(request, cancellationToken);
    }

    /// <summary>
    /// The lookups by absolute code, code, id and uid each take their own request type and return
    /// one IConcept. What the client receives when nothing matches is decided by the service, since
    /// its result passes through unchanged.
    /// </summary>
    [HttpPost("GetByAbsoluteCode")]
    public async Task<IConcept> GetByAbsoluteCode(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetByAbsoluteCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByCode")]
    public async Task<IConcept> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetByCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByConceptAppointer")]
    public async Task<IAppointedConceptsResponse> GetByConceptAppointer(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetByConceptAppointerAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IConcept> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The whole request object goes to the service here. The document, element and catalog
    /// controllers pass only request.Id for their GetByUid routes.
    /// </summary>
    [HttpPost("GetByUid")]
    public async Task<IConcept> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetByUidAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes a dedicated request type and returns a single concept; no shaping of the result
    /// happens in this controller.
    /// </summary>
    [HttpPost("GetConceptAsOwn")]
    public async Task<IConcept> GetConceptAsOwn(IGetConceptAsOwnRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetConceptAsOwnAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetConceptPropertySources and GetPropertySources share the identifier request type and the
    /// result type. They differ only in the service method they reach.
    /// </summary>
    [HttpPost("GetConceptPropertySources")]
    public async Task<List<IIdentifiableObject>> GetConceptPropertySources(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetConceptPropertySourcesAsync(request, cancellationToken);
    }

    [HttpPost("GetPropertySources")]
    public async Task<List<IIdentifiableObject>> GetPropertySources(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetPropertySourcesAsync(request, cancellationToken);
    }

    /// <summary>
    /// Despite its name, the result is a list of IIdentifiableObject rather than a statistics type.
    /// DocumentGroupController.GetStatistics, by contrast, returns IGroupStatistics.
    /// </summary>
    [HttpPost("GetStatistic")]
    public async Task<List<IIdentifiableObject>> GetStatistic(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetStatisticAsync(request, cancellationToken);
    }

    [HttpPost("GetSubConcepts")]
    public async Task<List<IIdentifiableObject>> GetSubConcepts(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().GetSubConceptsAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns a plain Task, so ASP.NET Core sends an empty success response once the service
    /// completes. Exceptions from the service propagate to the pipeline instead.
    /// </summary>
    [HttpPost("RemoveAppointedConcept")]
    public async Task RemoveAppointedConcept(IRemoveAppointedConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetConceptDataService().RemoveAppointedConceptAsync(request, cancellationToken);
    }

    /// <summary>
    /// SetDisabled, SetInheritable and SetMandatory each take their own request type and return
    /// nothing. A client that needs the new flag value has to read the concept again.
    /// </summary>
    [HttpPost("SetDisabled")]
    public async Task SetDisabled(ISetDisabledConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetConceptDataService().SetDisabledAsync(request, cancellationToken);
    }

    [HttpPost("SetInheritable")]
    public async Task SetInheritable(ISetInheritableConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetConceptDataService().SetInheritableAsync(request, cancellationToken);
    }

    [HttpPost("SetMandatory")]
    public async Task SetMandatory(ISetMandatoryConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetConceptDataService().SetMandatoryAsync(request, cancellationToken);
    }

    /// <summary>
    /// The only setter in this controller that returns data: the appointed-concepts response
    /// produced by SetOrderDirectionAsync.
    /// </summary>
    [HttpPost("SetOrderDirection")]
    public async Task<IAppointedConceptsResponse> SetOrderDirection(ISetOrderDirectionConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetConceptDataService().SetOrderDirectionAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes an order request for appointed concepts and returns nothing. SetOrderDirection, by
    /// contrast, hands back the appointed-concepts response.
    /// </summary>
    [HttpPost("UpdatePositions")]
    public async Task UpdatePositions(IAppointedConceptsOrderRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetConceptDataService().UpdatePositionsAsync(request, cancellationToken);
    }
}
