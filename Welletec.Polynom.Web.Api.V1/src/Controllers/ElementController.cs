/*
 * Exposes version 1 POST endpoints for elements: creating them with or without values, deleting
 * one or many, and finding them by id, uid, location, group, document or viewpoint. It also
 * answers several location queries, handles serial numbers, templates and extra locations, links
 * elements to viewpoints and updates them. Every action awaits GetApi with the request's
 * cancellation token, takes the element data service from the returned api object and forwards the
 * bound input. It returns the service's result unchanged. GetApi is called again on every request,
 * and the controller keeps no state of its own.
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
/// The elements of the element groups.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ElementController : WebApiControllerBase
{
    public ElementController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// Create and CreateWithValues use separate request types and service methods. Both return the
    /// new element exactly as the service builds it.
    /// </summary>
    [HttpPost("Create")]
    public async Task<IElement> Create(ICreateElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateWithValues")]
    public async Task<IElement> CreateWithValues(ICreateElementWithValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().CreateWithValuesAsync(request, cancellationToken);
    }

    /// <summary>
    /// Unlike the document Delete, this returns the list of IIdentifiableObject produced by the
    /// service. DeleteMany uses element-specific request and response types.
    /// </summary>
    [HttpPost("Delete")]
    public async Task<List<IIdentifiableObject>> Delete(IDeleteElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("DeleteMany")]
    public async Task<IDeleteManyElementsResponse> DeleteMany(IDeleteManyElementsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().DeleteManyAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns a string without a Produces attribute, so the response format follows the app's
    /// output formatters and the Accept header. GetDefaultLocation, by contrast, fixes its output
    /// to text/plain. GetKkLocation is handled the same way as this action.
    /// </summary>
    [HttpPost("GetBoLocation")]
    public async Task<string> GetBoLocation(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetBoLocationAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetByDocument, GetByGroup and GetByViewpoint take the same identifier request. Only the
    /// route and the service method decide which relation is read.
    /// </summary>
    [HttpPost("GetByDocument")]
    public async Task<List<IElement>> GetByDocument(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetByDocumentAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IElement>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IElement> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IElement> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Consumes restricts this action to application/xml bodies; other content types are
        // rejected with 415 before the service is reached.
        return await api.GetElementDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IElement> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id is forwarded, so a request that binds to null throws here instead of
        // inside the service.
        return await api.GetElementDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// Returns elements for a viewpoint. LinkElementsToViewpoint and UnlinkElementsFromViewpoint
    /// below also return element lists.
    /// </summary>
    [HttpPost("GetByViewpoint")]
    public async Task<List<IElement>> GetByViewpoint(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetByViewpointAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // With Produces set to text/plain, the location string becomes the raw response body.
        return await api.GetElementDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    /// <summary>
    /// Extra locations are read here as an IGetExtraLocationsResponse and set through
    /// UpdateExtraLocations, which returns nothing.
    /// </summary>
    [HttpPost("GetExtraLocations")]
    public async Task<IGetExtraLocationsResponse> GetExtraLocations(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetExtraLocationsAsync(request, cancellationToken);
    }

    [HttpPost("GetKkLocation")]
    public async Task<string> GetKkLocation(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetKkLocationAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns a single ILinkDefinitionEnd. The service method has no Async suffix but is awaited
    /// like the others.
    /// </summary>
    [HttpPost("GetLinkDefEndForSortMat")]
    public async Task<ILinkDefinitionEnd> GetLinkDefEndForSortMat(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetLinkDefEndForSortMat(request, cancellationToken);
    }

    /// <summary>
    /// Takes its own request type rather than an identifier request and returns the location
    /// strings as a plain list.
    /// </summary>
    [HttpPost("GetLinkedElementsLocations")]
    public async Task<List<string>> GetLinkedElementsLocations(IGetLinkedElementsLocationsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetLinkedElementsLocationsAsync(request, cancellationToken);
    }

    [HttpPost("GetSerialNumbers")]
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The service method carries no Async suffix but is awaited, so the serial numbers are
        // complete before the response is written.
        return await api.GetElementDataService().GetSerialNumbers(request, cancellationToken);
    }

    /// <summary>
    /// Takes an IGetTemplateRequest and returns an IPropertyOwnerContainer, unlike
    /// DocumentController.GetTemplate, which takes an identifier request.
    /// </summary>
    [HttpPost("GetTemplate")]
    public async Task<IPropertyOwnerContainer> GetTemplate(IGetTemplateRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().GetTemplateAsync(request, cancellationToken);
    }

    [HttpPost("LinkElementsToViewpoint")]
    public async Task<List<IElement>> LinkElementsToViewpoint(ILinkElementsToViewpointRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().LinkElementsToViewpointAsync(request, cancellationToken);
    }

    [HttpPost("UnlinkElementsFromViewpoint")]
    public async Task<List<IElement>> UnlinkElementsFromViewpoint(IUnlinkElementsFromViewpointRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Hands the whole unlink request to UnlinkElementFromViewpointAsync in one call and
        // returns the element list it gives back.
        return await api.GetElementDataService().UnlinkElementFromViewpointAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IElement> Update(IUpdateElementRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetElementDataService().UpdateAsync(request, cancellationToken);
    }

    [HttpPost("UpdateExtraLocations")]
    public async Task UpdateExtraLocations(IUpdateExtraLocationsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Awaited although the method name lacks an Async suffix, so the empty response is sent
        // only after the update completes and any exception still reaches the pipeline.
        await api.GetElementDataService().UpdateExtraLocations(request, cancellationToken);
    }

    [HttpPost("UpdateSerialNumbers")]
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Same as UpdateExtraLocations: awaited without an Async suffix, so the empty response
        // follows completion of the update.
        await api.GetElementDataService().UpdateSerialNumbers(request, cancellationToken);
    }
}
