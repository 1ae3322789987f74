/*
 * Checks a remove-column request: both the target Identifier and the ColumnIdentifier must be
 * present, each with a positive ObjectId and a TypeId defined in its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition;

/// <summary>
/// Валидатор <see cref="RemoveColumnRequestValidator"/>
/// </summary>
public class RemoveColumnRequestValidator : AbstractValidator<RemoveColumnRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public RemoveColumnRequestValidator()
    {
        RuleFor(x => x.Identifier)
            .NotEmpty();

        RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Identifier.TypeId)
            .NotEmpty()
            .IsInEnum();

        RuleFor(x => x.ColumnIdentifier)
            .NotEmpty();

        // An ObjectId of 0 fails both NotEmpty and GreaterThan(0), giving two failures, while 7
        // passes.
        RuleFor(x => x.ColumnIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.ColumnIdentifier.TypeId)
            .NotEmpty()
            .IsInEnum();
    }
}
