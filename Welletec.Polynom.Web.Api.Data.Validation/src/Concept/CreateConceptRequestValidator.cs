/*
 * Validates a CreateConceptRequest: Name is always required, and the parent reference is checked
 * only when one is given.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;
public class CreateConceptRequestValidator : AbstractValidator<CreateConceptRequest>
{
    public CreateConceptRequestValidator()
    {
        // When covers both checks before it, so a null Parent skips them. With a Parent present,
        // an ObjectId of 0 or -2 fails and 9 passes.
        RuleFor(x => x.Parent.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Parent != null);

        // NotEmpty also rejects the enum's default value.
        RuleFor(x => x.Parent.TypeId)
            .NotEmpty()
            .IsInEnum()
            .When(x => x.Parent != null);


        RuleFor(x => x.Name).NotEmpty();
    }
}
