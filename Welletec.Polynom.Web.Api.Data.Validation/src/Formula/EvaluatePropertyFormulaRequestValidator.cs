/*
 * Validates a formula evaluation request: the formula, the property owner and the concept property
 * source must each be non-empty, with no comparison against a default object.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Formula;

/// <summary>
/// Валидатор запроса на вычисление формулы
/// </summary>
public class EvaluatePropertyFormulaRequestValidator : AbstractValidator<EvaluatePropertyFormulaRequest>
{
    /// <inheritdoc/>
    public EvaluatePropertyFormulaRequestValidator()
    {
        RuleFor(x => x.Formula).NotEmpty();
        RuleFor(x => x.PropertyOwner).NotEmpty();
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
    }
}
