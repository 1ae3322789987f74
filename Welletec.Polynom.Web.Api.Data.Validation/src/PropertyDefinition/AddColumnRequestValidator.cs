/*
 * Checks an add-column request: the target Identifier and the ColumnIdentifier must both be
 * present, each with a positive ObjectId and a TypeId defined in its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition;

/// <summary>
/// Валидатор <see cref="AddColumnRequestValidator"/>
/// </summary>
public class AddColumnRequestValidator : AbstractValidator<AddColumnRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public AddColumnRequestValidator()
    {
        RuleFor(x => x.Identifier)
            .NotEmpty();

        // When applies to both checks before it, so a null Identifier yields just the NotEmpty
        // failure above rather than an exception from reading ObjectId.
        RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Identifier != null);

        RuleFor(x => x.Identifier.TypeId)
            .NotEmpty()
            .IsInEnum()
            .When(x => x.Identifier != null);

        RuleFor(x => x.ColumnIdentifier)
            .NotEmpty();

        RuleFor(x => x.ColumnIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.ColumnIdentifier != null);

        RuleFor(x => x.ColumnIdentifier.TypeId)
            .NotEmpty()
            .IsInEnum()
            .When(x => x.ColumnIdentifier != null);
    }
}
