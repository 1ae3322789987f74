using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Formula;
using Welletec.Polynom.Web.Api.Data.Models.Base;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Formula;

/// <summary>
/// Валидатор запроса на добавление формулы с назначением свойству
/// </summary>
public class AddAppointedFormulaRequestValidator : AbstractValidator<IAddAppointedFormulaRequest>
{
    /// <inheritdoc />
    public AddAppointedFormulaRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.FormulaAppointer).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        // Значение должно быть заполнено
        RuleFor(x => x.FormulaTargetQualifier).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        // Значение должно быть заполнено
        RuleFor(x => x.Formula).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
