/*
 * Exposes version 1 POST endpoints that link documents to an owner object and unlink them again.
 * Each action awaits GetApi, takes the document owner data service, and splits the request into
 * its owner object and its document objects. It then copies the awaited result into a List before
 * returning it.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// Linking documents to their owners and unlinking them.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class DocumentOwnerController : WebApiControllerBase
{
    public DocumentOwnerController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("LinkDocuments")]
    public async Task<List<IOwnedDocument>> LinkDocuments(ILinkDocumentsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The await is in parentheses so that ToList runs on the service's result rather than on
        // the Task. An empty result gives an empty list.
        return (await api.GetDocumentOwnerDataService().LinkDocumentsAsync(request.DocumentOwnerObject, request.DocumentObjects, cancellationToken)).ToList();
    }

    [HttpPost("UnlinkDocuments")]
    public async Task<List<IOwnedDocument>> UnlinkDocuments(IUnlinkDocumentsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Mirrors LinkDocuments with the same request shape and the same List<IOwnedDocument>
        // result built by ToList.
        return (await api.GetDocumentOwnerDataService().UnlinkDocumentsAsync(request.DocumentOwnerObject, request.DocumentObjects, cancellationToken)).ToList();
    }
}
