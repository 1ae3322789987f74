/*
 * Checks an add-item request: the Identifier must be present with a positive ObjectId and a
 * defined enum TypeId, and the description and all four typed values must be supplied.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition;

/// <summary>
/// Валидатор <see cref="AddItemRequestValidator"/>
/// </summary>
public class AddItemRequestValidator : AbstractValidator<AddItemRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public AddItemRequestValidator()
    {
        RuleFor(x => x.Identifier)
            .NotEmpty();

        RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Identifier != null);

        RuleFor(x => x.Identifier.TypeId)
            .NotEmpty()
            .IsInEnum()
            .When(x => x.Identifier != null);

        // NotNull here and below rejects only a missing value, so an empty string, false or 0
        // still passes.
        RuleFor(x => x.Description)
            .NotNull();

        RuleFor(x => x.BoolValue)
            .NotNull();

        RuleFor(x => x.DoubleValue)
            .NotNull();

        RuleFor(x => x.IntegerValue)
            .NotNull();

        RuleFor(x => x.StringValue)
            .NotNull();
    }
}
