/*
 * Validates a request naming three referenced objects (owner, linked element, definition). Each
 * must be present, with a positive object id and a type id that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner;

public class LinkedPropertyValueRequestValidator : AbstractValidator<IGetLinkedPropertyRequest>
{
    public LinkedPropertyValueRequestValidator()
    {
        RuleFor(x => x.Owner).NotEmpty();
        // An id of 0 fails both checks, while -5 passes NotEmpty but fails GreaterThan.
        RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Owner.TypeId).IsInEnum();

        RuleFor(x => x.LinkedElement).NotEmpty();
        RuleFor(x => x.LinkedElement.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.LinkedElement.TypeId).IsInEnum();

        RuleFor(x => x.Definition).NotEmpty();
        RuleFor(x => x.Definition.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Definition.TypeId).IsInEnum();
    }
}
