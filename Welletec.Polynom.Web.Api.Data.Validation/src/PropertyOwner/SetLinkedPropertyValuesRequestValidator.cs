/*
 * Requires an owner with a positive object id and a defined type, plus a non-empty list with no
 * empty items.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner;

/// <summary>
/// Валидатор запроса на создание/обновление значений привязанных свойств объекта
/// </summary>
public class SetLinkedPropertyValuesRequestValidator : AbstractValidator<SetLinkedPropertyValuesRequest>
{
    public SetLinkedPropertyValuesRequestValidator()
    {
        RuleFor(x => x.Owner)
            .NotEmpty();

        // The When guard runs the nested id and type checks only when Owner exists, so a null
        // Owner reports just the Owner error.
        RuleFor(x => x.Owner.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Owner != null);

        RuleFor(x => x.Owner.TypeId)
            .IsInEnum()
            .When(x => x.Owner != null);

        RuleFor(x => x.Properties)
            .NotEmpty();

        RuleForEach(x => x.Properties)
            .NotEmpty();
    }
}
