/*
 * Exposes version 1 POST endpoints for document groups: creating, deleting and updating them, and
 * finding them by id, uid, location, catalog or group. It also reads the default location, group
 * statistics and three document paths. Every action awaits GetApi with the request's cancellation
 * token, takes the document group data service from the returned api object and forwards its
 * input. The three path actions take no request body and return lists of INamedObject.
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
/// The groups of the document catalogs.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class DocumentGroupController : WebApiControllerBase
{
    public DocumentGroupController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IDocumentGroup> Create(ICreateDocumentGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().CreateAsync(request, cancellationToken);
    }

    /// <summary>
    /// Returns nothing, so success is an empty response, and any failure surfaces only as an
    /// exception propagating from the service.
    /// </summary>
    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetDocumentGroupDataService().DeleteAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes only the cancellation token, so the client posts no body. The path comes back as
    /// INamedObject items in whatever order the service lists them.
    /// </summary>
    [HttpPost("GetAssortmentsDocumentsPath")]
    public async Task<List<INamedObject>> GetAssortmentsDocumentsPath(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetAssortmentsDocumentsPathAsync(cancellationToken);
    }

    /// <summary>
    /// GetByCatalog and GetByGroup share the identifier request type and differ only in the service
    /// method they call. The client must pick the route that matches the kind of id it holds.
    /// </summary>
    [HttpPost("GetByCatalog")]
    public async Task<List<IDocumentGroup>> GetByCatalog(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetByCatalogAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<List<IDocumentGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IDocumentGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IDocumentGroup> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Consumes makes ASP.NET Core reject any request whose Content-Type is not application/xml
        // with 415, before this line runs.
        return await api.GetDocumentGroupDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IDocumentGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only request.Id is handed on, so a request that binds to null throws here rather than in
        // the service.
        return await api.GetDocumentGroupDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the location as the plain body.
    /// </summary>
    [HttpPost("GetDefaultLocation")]
    [Produces("text/plain")]
    public async Task<string> GetDefaultLocation(IGetDefaultLocation request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Produces fixes the content type to text/plain, so the location string is written
        // unquoted as the body.
        return await api.GetDocumentGroupDataService().GetDefaultLocationAsync(request, cancellationToken);
    }

    /// <summary>
    /// Like GetAssortmentsDocumentsPath, this action and GetMaterialsDocumentsPath read no request
    /// body. Each of the three calls its own service method, and none of them takes an id.
    /// </summary>
    [HttpPost("GetMaterialsAssortmentsDocumentsPath")]
    public async Task<List<INamedObject>> GetMaterialsAssortmentsDocumentsPath(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetMaterialsAssortmentsDocumentsPathAsync(cancellationToken);
    }

    [HttpPost("GetMaterialsDocumentsPath")]
    public async Task<List<INamedObject>> GetMaterialsDocumentsPath(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetMaterialsDocumentsPathAsync(cancellationToken);
    }

    /// <summary>
    /// Unlike ConceptController.GetStatistic, which returns a list of objects, this returns a
    /// single IGroupStatistics for the group named in the request.
    /// </summary>
    [HttpPost("GetStatistics")]
    public async Task<IGroupStatistics> GetStatistics(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().GetStatisticsAsync(request, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IDocumentGroup> Update(IUpdateDocumentGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetDocumentGroupDataService().UpdateAsync(request, cancellationToken);
    }
}
