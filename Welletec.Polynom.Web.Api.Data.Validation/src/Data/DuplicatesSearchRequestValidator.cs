/*
 * Checks a duplicates search request: OwnerScope and SourceElement must both be present, each with
 * a positive ObjectId and a TypeId that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data;

public class DuplicatesSearchRequestValidator : AbstractValidator<GetDuplicatesRequest>
{
    public DuplicatesSearchRequestValidator()
    {
        RuleFor(x => x.OwnerScope).NotEmpty();
        // The When condition covers the whole chain, so a null OwnerScope is never dereferenced.
        // The NotEmpty rule above reports the missing OwnerScope.
        RuleFor(x => x.OwnerScope.ObjectId).NotEmpty().GreaterThan(0).When(x => x.OwnerScope != null);
        RuleFor(x => x.OwnerScope.TypeId).NotNull().IsInEnum().When(x => x.OwnerScope != null);

        RuleFor(x => x.SourceElement).NotEmpty();
        RuleFor(x => x.SourceElement.ObjectId).NotEmpty().GreaterThan(0).When(x => x.SourceElement != null);
        RuleFor(x => x.SourceElement.TypeId).NotNull().IsInEnum().When(x => x.SourceElement != null);
    }
}
