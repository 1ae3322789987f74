/*
 * Validates a request that appoints a formula to a target: the appointer, the target qualifier and
 * the formula must each be present and differ from IdentifiableObject.DefaultObject. The three
 * rules run independently, so every failing field is reported together.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Formula;

/// <summary>
/// Валидатор запроса добавления формулы вычисляемого атрибута в поставщик
/// </summary>
public class AddAppointedFormulaRequestValidator : AbstractValidator<AddAppointedFormulaRequest>
{
    /// <inheritdoc/>
    public AddAppointedFormulaRequestValidator()
    {
        RuleFor(x => x.FormulaAppointer)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.FormulaTargetQualifier)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.Formula)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
    }
}
