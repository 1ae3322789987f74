/*
 * Checks concept creation: Name is required, and an optional Parent, when given, needs a positive
 * ObjectId and a defined, non-default TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Concept;

public class CreateConceptRequestValidator : AbstractValidator<ICreateConceptRequest>
{
    public CreateConceptRequestValidator()
    {
        // A null Parent is allowed; the guard keeps the Parent member rules from reading through
        // it.
        When(x => x.Parent != null,
            () =>
            {
                RuleFor(x => x.Parent.ObjectId)
                    .NotEmpty()
                    .GreaterThan(0);

                RuleFor(x => x.Parent.TypeId)
                    .NotEmpty()
                    .IsInEnum();
            });

        RuleFor(x => x.Name)
            .NotEmpty();
    }
}
