/*
 * Requires both a formula definition and an owner, each with a positive object id and a type id
 * defined in its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner;

/// <summary>
/// Валидатор запроса на привязку внешней формулы к объекту
/// </summary>
public class SetExternalFormulaRequestValidator : AbstractValidator<SetExternalFormulaRequest>
{
    public SetExternalFormulaRequestValidator()
    {
        RuleFor(x => x.Definition)
            .NotEmpty();

        // NotEmpty rejects 0 and GreaterThan rejects negatives such as -3, so only ids from 1 up
        // pass.
        RuleFor(x => x.Definition.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Definition.TypeId)
            .IsInEnum();

        RuleFor(x => x.Owner)
            .NotEmpty();

        RuleFor(x => x.Owner.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Owner.TypeId)
            .IsInEnum();
    }
}
