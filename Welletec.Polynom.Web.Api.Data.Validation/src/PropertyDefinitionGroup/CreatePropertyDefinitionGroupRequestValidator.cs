/*
 * Checks a create-group request: the Parent reference must be present with a positive ObjectId and
 * a TypeId defined in its enum, and GroupName must be non-null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyDefinitionGroup;

/// <summary>
/// Валидатор <see cref="CreatePropertyDefinitionGroupRequestValidator"/>
/// </summary>
public class CreatePropertyDefinitionGroupRequestValidator : AbstractValidator<CreatePropertyDefinitionGroupRequest>
{
    /// <summary>
    /// Конструктор
    /// </summary>
    public CreatePropertyDefinitionGroupRequestValidator()
    {
        RuleFor(x => x.Parent)
            .NotEmpty();

        RuleFor(x => x.Parent.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Parent.TypeId)
            .NotEmpty()
            .IsInEnum();

        // NotNull allows an empty GroupName, so only a missing one fails.
        RuleFor(x => x.GroupName)
            .NotNull();
    }
}
