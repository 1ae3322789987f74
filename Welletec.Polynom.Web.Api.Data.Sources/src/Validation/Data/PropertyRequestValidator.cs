/*
 * Validates a request for one property, identified by an Owner and a Definition; each must be
 * present, with a positive object id and a type id that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data;

public class PropertyRequestValidator : AbstractValidator<IGetPropertyRequest>
{
    public PropertyRequestValidator()
    {
        RuleFor(x => x.Owner)
            .NotEmpty();
        RuleFor(x => x.Owner.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Owner != null);
        // NotEmpty fails on the enum's default value, and IsInEnum fails on any value outside its
        // declared members, such as a cast integer.
        RuleFor(x => x.Owner.TypeId)
            .NotEmpty()
            .NotNull()
            .IsInEnum()
            .When(x => x.Owner != null);
        RuleFor(x => x.Definition)
            .NotEmpty();
        RuleFor(x => x.Definition.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Definition != null);
        RuleFor(x => x.Definition.TypeId)
            .NotEmpty()
            .NotNull()
            .IsInEnum()
            .When(x => x.Definition != null);
    }
}
