using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The assortments and their links to the materials.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class AssortmentsController : WebApiControllerBase
{
    public AssortmentsController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IElement> Create(ICreateAssortmentRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentDataService().CreateAssortmentAsync(request, cancellationToken);
    }

    [HttpPost("GetByMaterial")]
    public async Task<List<IElement>> GetByMaterial(IGetAssortmentRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentDataService().GetByMaterialAsync(request, cancellationToken);
    }

    [HttpPost("GetPath")]
    public async Task<List<INamedObject>> GetPath(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetAssortmentDataService().GetPathAsync(cancellationToken);
    }

    /// <summary>
    /// The link instances make the links between an assortment and its materials.
    /// </summary>
    [HttpPost("LinkToMaterials")]
    public async Task LinkToMaterials(ILinkMaterialsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetLinkInstanceDataService().LinkMaterialsAssortmentsAsync(request.Assortment, request.Materials, request.StandardSpecificationsDocument, cancellationToken);
    }
}
