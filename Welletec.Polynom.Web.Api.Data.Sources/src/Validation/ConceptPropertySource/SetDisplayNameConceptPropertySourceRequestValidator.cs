using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.ConceptPropertySource;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.ConceptPropertySource;

public class SetDisplayNameConceptPropertySourceRequestValidator : AbstractValidator<ISetDisplayNameConceptPropertySourceRequest>
{
    public SetDisplayNameConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.ConceptPropertySource)
            .NotEmpty();

        // Both the ObjectId and TypeId rules read ConceptPropertySource directly, so they
        // run only when a source is present; the NotEmpty rule above reports a null source.
        RuleFor(x => x.ConceptPropertySource.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.ConceptPropertySource != null);

        RuleFor(x => x.ConceptPropertySource.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.ConceptPropertySource != null);

        // NotNull still admits an empty string as the new display name.
        RuleFor(x => x.NewDisplayName)
            .NotNull();
    }
}
