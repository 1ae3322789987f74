/*
 * Rejects delete-concept requests unless both the link instance and the concept are non-empty,
 * meaning not null, blank or the type's default.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.LinkInstance;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.LinkInstance;

public class DeleteConceptRequestValidator : AbstractValidator<IDeleteConceptRequest>
{
    public DeleteConceptRequestValidator()
    {
        RuleFor(x => x.LinkInstance).NotEmpty();
        RuleFor(x => x.Concept).NotEmpty();
    }
}
