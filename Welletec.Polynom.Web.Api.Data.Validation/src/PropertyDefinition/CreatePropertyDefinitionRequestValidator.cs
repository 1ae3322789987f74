/*
 * Checks a create-property-definition request: GroupId must be positive and TypeId non-default,
 * while the name, description, code and measure entity need only be non-null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition;

/// <summary>
/// Валидатор <see cref="CreatePropertyDefinitionRequestValidator"/>
/// </summary>
public class CreatePropertyDefinitionRequestValidator : AbstractValidator<CreatePropertyDefinitionRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public CreatePropertyDefinitionRequestValidator()
    {
        // GroupId 0 fails both NotEmpty and GreaterThan(0), while -3 fails only GreaterThan.
        RuleFor(x => x.GroupId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.TypeId)
            .NotEmpty();

        // An empty string passes NotNull.
        RuleFor(x => x.Name)
            .NotNull();
        
        RuleFor(x => x.Description)
            .NotNull();

        RuleFor(x => x.Code)
            .NotNull();

        RuleFor(x => x.MeasureEntityId)
            .NotNull();
    }
}
