/*
 * Creates materials, lists them by assortment, returns their path and links a material to
 * assortments, all behind authorization. Each action awaits GetApi and then calls either the
 * material data service or, for linking, the link instance data service of the returned api
 * object.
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
/// The materials and their links to the assortments.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class MaterialsController : WebApiControllerBase
{
    public MaterialsController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IElement> Create(ICreateMaterial request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The creation request is forwarded whole and the new element is returned.
        return await api.GetMaterialDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("GetByAssortment")]
    public async Task<List<IElement>> GetByAssortment(IGetMaterialRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetMaterialDataService().GetMaterialsAsync(request, cancellationToken);
    }

    /// <summary>
    /// Takes no request body, so the path comes from the service alone.
    /// </summary>
    [HttpPost("GetPath")]
    public async Task<List<INamedObject>> GetPath(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetMaterialDataService().GetMaterialsPathAsync(cancellationToken);
    }

    /// <summary>
    /// The link instances make the links between a material and its assortments.
    /// </summary>
    [HttpPost("LinkToAssortments")]
    public async Task LinkToAssortments(ILinkAssortmentsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unpacks Material, Assortments and StandardSpecificationsDocument into
        // LinkMaterialsAssortmentsAsync. This is a different set of arguments from the one
        // LinkInstanceController.CreateLinkMaterialsAssortments passes to a method of the same
        // name.
        await api.GetLinkInstanceDataService().LinkMaterialsAssortmentsAsync(request.Material, request.Assortments, request.StandardSpecificationsDocument, cancellationToken);
    }
}
