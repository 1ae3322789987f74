/*
 * Exposes classification references through POST actions that await GetApi, forward to the
 * reference data service, and return its result unchanged. Most actions pass the whole request
 * object. GetByLocation instead binds a raw string body, and GetDefaultLocation writes its string
 * result as plain text; these are the two places where attributes fix the content type. No state
 * is held between requests.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The classification references.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class ReferenceController : WebApiControllerBase
{
    public ReferenceController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IReference> Create(ICreateReferenceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetReferenceDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole delete request goes to DeleteAsync, and the action ends with an empty success
        // response when the service does not throw.
        await api.GetReferenceDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("GetAll")]
    public async Task<List<IReference>> GetAll(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request body and so no paging input, unlike GetAll in the restricted list
        // controller.
        return await api.GetReferenceDataService().GetAllAsync(cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IReference> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetReferenceDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IReference> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Consumes restricts the body to application/xml. The string is forwarded as bound, so an
        // empty location reaches the service unchanged.
        return await api.GetReferenceDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IReference> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetReferenceDataService().GetByUidAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Produces fixes the response type to text/plain, so the returned string is written as raw
        // text rather than as a JSON string.
        return await api.GetReferenceDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    [HttpPost("GetEntries")]
    public async Task<List<IClassifiableObject>> GetEntries(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns a list of IClassifiableObject rather than references, and the identifier request
        // is passed whole.
        return await api.GetReferenceDataService().GetEntriesAsync(request, cancellationToken);
    }

    [HttpPost("GetOwnerReference")]
    public async Task<IReference> GetOwnerReference(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes an identifier request like GetEntries but returns a single IReference.
        return await api.GetReferenceDataService().GetOwnerReferenceAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IReference> Update(IUpdateReferenceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Passes the whole update request and returns the IReference the service gives back.
        return await api.GetReferenceDataService().UpdateAsync(request, cancellationToken);
    }
}
