using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Formula;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Formula;

/// <summary>
/// Валидатор запроса на вычисление формулы свойства
/// </summary>
public class EvaluatePropertyFormulaRequestValidator : AbstractValidator<IEvaluatePropertyFormulaRequest>
{
    /// <inheritdoc />
    public EvaluatePropertyFormulaRequestValidator()
    {
        // Значение не пустое
        RuleFor(x => x.Formula).NotEmpty();

        // Значение не пустое
        RuleFor(x => x.PropertyOwner).NotEmpty();

        // Значение не пустое
        RuleFor(x => x.ConceptPropertySource).NotEmpty();
    }
}
