/*
 * Creates and deletes links between elements and edits the concepts and properties of a single
 * link instance, all through authorized endpoints. Each action awaits GetApi and then calls the
 * link instance data service of the returned api object, unpacking the request into the separate
 * arguments the service method takes. The actions that create and delete links share one argument
 * shape: a link definition end, the element on that end and the elements to link to it.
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
/// The links between elements: making and deleting them, and their concepts and properties.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class LinkInstanceController : WebApiControllerBase
{
    public LinkInstanceController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// Adds the concepts to the one link instance that the request names, and returns nothing.
    /// </summary>
    [HttpPost("AddConcepts")]
    public async Task AddConcepts(IAddConceptsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().AddConceptsAsync(request.LinkInstance, request.Concepts, cancellationToken);
    }

    [HttpPost("AddProperties")]
    public async Task AddProperties(IAddPropertiesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().AddPropertiesAsync(request.LinkInstance, request.PropertyDefinitions, cancellationToken);
    }

    /// <summary>
    /// Returns the list of identifiable objects that LinkElementsAsync yields. The other
    /// link-making action and DeleteLinks return nothing.
    /// </summary>
    [HttpPost("CreateLinkElements")]
    public async Task<List<IIdentifiableObject>> CreateLinkElements(ILinkElementsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkInstanceDataService().LinkElementsAsync(request.LinkDefinitionEnd, request.Element, request.ElementToLinks, cancellationToken);
    }

    /// <summary>
    /// Takes the same three arguments as CreateLinkElements plus request.Document.
    /// MaterialsController.LinkToAssortments reaches a service method of the same name with a
    /// different set of arguments.
    /// </summary>
    [HttpPost("CreateLinkMaterialsAssortments")]
    public async Task CreateLinkMaterialsAssortments(ILinkMaterialsAssortmentsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().LinkMaterialsAssortmentsAsync(request.LinkDefinitionEnd, request.Element, request.ElementToLinks, request.Document, cancellationToken);
    }

    /// <summary>
    /// Uses the same end, element and elements-to-link triple as the create actions, and returns no
    /// result.
    /// </summary>
    [HttpPost("DeleteLinks")]
    public async Task DeleteLinks(IDeleteLinksRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().DeleteLinksAsync(request.LinkDefinitionEnd, request.Element, request.ElementToLinks, cancellationToken);
    }

    /// <summary>
    /// Passes ObjectId and TypeId to the service as separate arguments instead of the whole
    /// request.
    /// </summary>
    [HttpPost("GetById")]
    public async Task<ILinkInstance> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkInstanceDataService().GetByIdAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<ILinkInstance> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkInstanceDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// Forwards the whole request and returns the service's detailed-info response as it is.
    /// </summary>
    [HttpPost("GetDetailedInfo")]
    public async Task<IGetDetailedInfoResponse> GetDetailedInfo(IGetDetailedInfoRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetLinkInstanceDataService().GetDetailedInfoAsync(request, cancellationToken);
    }

    /// <summary>
    /// Removes a single concept, while AddConcepts takes several. The endpoint says Remove where
    /// the service method says Delete.
    /// </summary>
    [HttpPost("RemoveConcept")]
    public async Task RemoveConcept(IDeleteConceptRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().DeleteConceptAsync(request.LinkInstance, request.Concept, cancellationToken);
    }

    /// <summary>
    /// Removes the listed property definitions from the link instance, the counterpart of
    /// AddProperties.
    /// </summary>
    [HttpPost("RemoveProperties")]
    public async Task RemoveProperties(IDeletePropertiesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().DeletePropertiesAsync(request.LinkInstance, request.PropertyDefinitions, cancellationToken);
    }
}
