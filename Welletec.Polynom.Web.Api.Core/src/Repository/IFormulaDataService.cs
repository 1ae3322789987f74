/*
 * Declares formula operations beyond the inherited id lookup: lookups by code and uid, appointed
 * formulas of an appointer, recent formulas as a list and as a page, property evaluation, and
 * deletion.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The formula data service of one user's API context.
/// </summary>
public interface IFormulaDataService : IBaseDataService<IFormula>
{
    Task<List<IContractAppointedFormula>> AddToFormulaAppointerAsync(IAddAppointedFormulaRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// EvaluatePropertyAsync returns its result as a string and is the only member that requires a
    /// token.
    /// </summary>
    Task<string> EvaluatePropertyAsync(IEvaluatePropertyFormulaRequest request, CancellationToken cancellationToken);

    Task<IFormula> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default);

    Task<List<IContractAppointedFormula>> GetByFormulaAppointerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IFormula> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetRecent returns whole formulas, while GetRecentListAsync returns a page of named objects.
    /// </summary>
    Task<List<IFormula>> GetRecent(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IPaginatedList<INamedObject>> GetRecentListAsync(IGetRecentPaginatedRequest request, CancellationToken cancellationToken = default);
}
