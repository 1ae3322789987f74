/*
 * Lists the documents owned by an element or an element group through two authorized POST
 * endpoints. Each awaits GetApi and forwards the identifier request whole to the owned document
 * data service of the returned api object.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The documents that elements and element groups own, their own and inherited.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class OwnedDocumentController : WebApiControllerBase
{
    public OwnedDocumentController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("GetByElement")]
    public async Task<List<IOwnedDocument>> GetByElement(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetOwnedDocumentDataService().GetByElementAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes the same request type as GetByElement, so the identifier alone does not say which kind
    /// of object it names; the endpoint chosen does.
    /// </summary>
    [HttpPost("GetByElementGroup")]
    public async Task<List<IOwnedDocument>> GetByElementGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetOwnedDocumentDataService().GetByElementGroupAsync(request, cancellationToken);
    }
}
