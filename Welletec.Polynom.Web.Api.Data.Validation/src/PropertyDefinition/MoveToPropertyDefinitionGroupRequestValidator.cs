/*
 * Checks a request moving the object named by Identifier into Group: Identifier needs a positive
 * ObjectId and a defined enum TypeId, and Group must be non-empty.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinition;

/// <summary>
/// Валидатор <see cref="MoveToPropertyDefinitionGroupRequestValidator"/>
/// </summary>
public class MoveToPropertyDefinitionGroupRequestValidator : AbstractValidator<GetMoveToGroupPropertyDefinitionGroupRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public MoveToPropertyDefinitionGroupRequestValidator()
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

        // NotEmpty fails when Group is null or its default value, and nothing inside Group is
        // checked here.
        RuleFor(x => x.Group)
            .NotEmpty();
    }
}
