/*
 * Creates standard sizes and reads or edits their designation templates. Every action awaits
 * GetApi with the request's cancellation token and then hands the whole request object to one
 * method of the standard sizes data service. No request field is picked out or checked here, so
 * any rule on the input is up to that service. Results pass straight back as the response.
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
/// The standard sizes of the assortments and their designation templates.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class StandardSizesController : WebApiControllerBase
{
    public StandardSizesController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Create")]
    public async Task<IElement> Create(ICreateStandardsizeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // A created standard size comes back as an IElement, the same type GetByAssortment pages
        // through.
        return await api.GetStandardSizesDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateTemplate")]
    public async Task<IStandardsizeDesignationTemplate> CreateTemplate(ICreateStandardsizeTemplateRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetStandardSizesDataService().CreateTemplateAsync(request, cancellationToken);
    }

    [HttpPost("GetByAssortment")]
    public async Task<IPaginatedList<IElement>> GetByAssortment(IGetStandardSizeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns an IPaginatedList built from fields of IGetStandardSizeRequest, unlike GetPath
        // and GetDefinedDimensions, which return plain lists.
        return await api.GetStandardSizesDataService().GetByAssortment(request, cancellationToken);
    }

    [HttpPost("GetDefinedDimensions")]
    public async Task<List<IPropertyDefinitionBase>> GetDefinedDimensions(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request, so the list of property definitions depends on no caller input.
        return await api.GetStandardSizesDataService().GetDefinedDimensionsAsync(cancellationToken);
    }

    [HttpPost("GetPath")]
    public async Task<List<INamedObject>> GetPath(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetStandardSizesDataService().GetPathAsync(request, cancellationToken);
    }

    [HttpPost("GetTemplate")]
    public async Task<IStandardsizeDesignationTemplate> GetTemplate(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetStandardSizesDataService().GetTemplateAsync(request, cancellationToken);
    }

    [HttpPost("GetTemplateWithUnits")]
    public async Task<IPropertyOwnerResponse> GetTemplateWithUnits(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes the same identifier request as GetTemplate, but the reply is an
        // IPropertyOwnerResponse rather than the template type.
        return await api.GetStandardSizesDataService().GetTemplateWithUnitsAsync(request, cancellationToken);
    }

    [HttpPost("UpdateTemplate")]
    public async Task<IStandardsizeDesignationTemplate> UpdateTemplate(IUpdateStandardSizeTemplateRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the same template type as CreateTemplate and GetTemplate.
        return await api.GetStandardSizesDataService().UpdateTemplateAsync(request, cancellationToken);
    }
}
