/*
 * Checks an identifier request as a whole and then its parts: it must be present, differ from
 * IdentifierRequest.DefaultIdentifier, and have non-empty ObjectId and TypeId.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class IdentifierRequestValidator : AbstractValidator<IIdentifierRequest>
{
    public IdentifierRequestValidator()
    {
        // NotEqual compares with the type's equality, so any request equal to DefaultIdentifier
        // fails.
        RuleFor(x => x)
            .NotEmpty()
            .NotEqual(IdentifierRequest.DefaultIdentifier);

        // The member rules read x directly, so they run only for a non-null request.
        When(x => x != null, () =>
        {
            RuleFor(x => x.ObjectId)
                .NotEmpty();

            RuleFor(x => x.TypeId)
                .NotEmpty();
        });
    }
}
