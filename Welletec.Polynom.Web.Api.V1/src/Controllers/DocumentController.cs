/*
 * Exposes version 1 POST endpoints for documents: creating them with or without initial values,
 * deleting one or many, and listing them by document group, element or element group. It also
 * finds them by id, uid or location, reads the default location, serial numbers, template and
 * usages, links and unlinks owners, and updates them. Every action awaits GetApi with the
 * request's cancellation token, takes the document data service from the returned api object and
 * passes the bound input straight through. The controller holds no state, and nothing here
 * enforces an order between calls.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The documents of the document groups.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class DocumentController : WebApiControllerBase
{
    public DocumentController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    /// <summary>
    /// Create and CreateWithValues reach separate service methods with separate request types. Both
    /// return the new document as the service builds it.
    /// </summary>
    [HttpPost("Create")]
    public async Task<IDocument> Create(ICreateDocumentRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateWithValues")]
    public async Task<IDocument> CreateWithValues(ICreateDocumentWithValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().CreateWithValuesAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns nothing, so the client learns of a failure only from an exception leaving the
    /// service. DeleteMany, by contrast, returns an IDeleteManyResponse for the batch.
    /// </summary>
    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetDocumentDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("DeleteMany")]
    public async Task<IDeleteManyResponse> DeleteMany(IDeleteManyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().DeleteManyAsync(request, cancellationToken);
    }

    /// <summary>
    /// GetByDocumentGroup, GetByElement and GetByElementGroup take the same identifier request.
    /// Which relation is followed depends only on the route and the service method called.
    /// </summary>
    [HttpPost("GetByDocumentGroup")]
    public async Task<List<IDocument>> GetByDocumentGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetByDocumentGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetByElement")]
    public async Task<List<IDocument>> GetByElement(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetByElementAsync(request, cancellationToken);
    }

    [HttpPost("GetByElementGroup")]
    public async Task<List<IDocument>> GetByElementGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetByElementGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IDocument> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IDocument> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Requests whose Content-Type is not application/xml never reach this action, because
        // Consumes makes ASP.NET Core reject them with 415.
        return await api.GetDocumentDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IDocument> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id goes to the service, so a null request throws on this line before the
        // service is called.
        return await api.GetDocumentDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // With Produces set to text/plain, the string is written as the raw response body, not as
        // a quoted JSON value.
        return await api.GetDocumentDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    /// <summary>
    /// Serial numbers are read and written through GetSerialNumbers and UpdateSerialNumbers. Their
    /// service methods carry no Async suffix, but both are still awaited here.
    /// </summary>
    [HttpPost("GetSerialNumbers")]
    public async Task<ISerialNumbersResponse> GetSerialNumbers(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetSerialNumbers(request, cancellationToken);
    }

    /// <summary>
    /// Returns an IPropertyOwnerResponse for an identifier request. ElementController.GetTemplate
    /// takes its own request type and returns an IPropertyOwnerContainer instead.
    /// </summary>
    [HttpPost("GetTemplate")]
    public async Task<IPropertyOwnerResponse> GetTemplate(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetTemplateAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns IClassificationObject items, the same element type that LinkDocumentOwners and
    /// UnlinkDocumentOwners return.
    /// </summary>
    [HttpPost("GetUsages")]
    public async Task<List<IClassificationObject>> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().GetUsagesAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes the document side of the link. DocumentOwnerController.LinkDocuments and
    /// UnlinkDocuments take the owner first and return IOwnedDocument items instead.
    /// </summary>
    [HttpPost("LinkDocumentOwners")]
    public async Task<List<IClassificationObject>> LinkDocumentOwners(ILinkDocumentOwnersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().LinkDocumentOwnersAsync(request, cancellationToken);
    }

    [HttpPost("UnlinkDocumentOwners")]
    public async Task<List<IClassificationObject>> UnlinkDocumentOwners(IUnlinkDocumentOwnersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().UnlinkDocumentOwnersAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IDocument> Update(IUpdateDocumentRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentDataService().UpdateAsync(request, cancellationToken);
    }

    [HttpPost("UpdateSerialNumbers")]
    public async Task UpdateSerialNumbers(IUpdateSerialNumbersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Awaited even though the service method has no Async suffix, so the empty response is
        // sent only after the update has finished.
        await api.GetDocumentDataService().UpdateSerialNumbers(request, cancellationToken);
    }
}
