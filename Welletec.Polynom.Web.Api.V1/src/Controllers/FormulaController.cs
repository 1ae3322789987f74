/*
 * Serves formulas and their appointment to objects through versioned POST actions that need an
 * authorized caller. Each action awaits GetApi and forwards the request, with its cancellation
 * token, to the formula data service. The controller keeps no state and transforms nothing, so a
 * formula, a list, a page or an evaluated string is returned just as the service gives it.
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
/// The formulas and their appointment to objects.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class FormulaController : WebApiControllerBase
{
    public FormulaController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddToFormulaAppointer")]
    public async Task<List<IContractAppointedFormula>> AddToFormulaAppointer(IAddAppointedFormulaRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the list of appointed formulas as the service reports it after the addition;
        // GetByFormulaAppointer reads the same type.
        return await api.GetFormulaDataService().AddToFormulaAppointerAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFormulaDataService().DeleteAsync(request, cancellationToken);
    }

    [HttpPost("EvaluateProperty")]
    public async Task<string> EvaluateProperty(IEvaluatePropertyFormulaRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The evaluation result comes back as a string whatever the property's type; the
        // controller does no conversion.
        return await api.GetFormulaDataService().EvaluatePropertyAsync(request, cancellationToken);
    }

    [HttpPost("GetByCode")]
    public async Task<IFormula> GetByCode(IGetByCodeRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Looks a formula up by its code, beside the id and uid lookups below.
        return await api.GetFormulaDataService().GetByCodeAsync(request, cancellationToken);
    }

    [HttpPost("GetByFormulaAppointer")]
    public async Task<List<IContractAppointedFormula>> GetByFormulaAppointer(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFormulaDataService().GetByFormulaAppointerAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IFormula> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFormulaDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IFormula> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request is passed on here, unlike the element-group controller, which hands
        // over only request.Id.
        return await api.GetFormulaDataService().GetByUidAsync(request, cancellationToken);
    }

    [HttpPost("GetRecent")]
    public async Task<List<IFormula>> GetRecent(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The service method lacks the Async suffix used elsewhere but is awaited the same way. It
        // returns a full list for the identifier, whereas GetRecentList returns one page of named
        // objects.
        return await api.GetFormulaDataService().GetRecent(request, cancellationToken);
    }

    [HttpPost("GetRecentList")]
    public async Task<IPaginatedList<INamedObject>> GetRecentList(IGetRecentPaginatedRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFormulaDataService().GetRecentListAsync(request, cancellationToken);
    }
}
