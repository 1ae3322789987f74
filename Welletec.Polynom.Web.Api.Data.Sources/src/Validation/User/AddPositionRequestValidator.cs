/*
 * Validates a request that pairs a target identifier with a position identifier. Both must be
 * present, and each needs an ObjectId above zero and a TypeId that is a defined enum value.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.User;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.User
{
    public class AddPositionRequestValidator : AbstractValidator<IAddPositionRequest>
    {
        public AddPositionRequestValidator()
        {
            RuleFor(x => x.Identifier)
                .NotEmpty();
            // The When guard skips these checks while Identifier is null, because the rule above
            // already reports it as missing. An ObjectId of 0 fails both NotEmpty and GreaterThan,
            // while -3 fails only GreaterThan.
            RuleFor(x => x.Identifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.Identifier != null);
            RuleFor(x => x.Identifier.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.Identifier != null);

            RuleFor(x => x.PositionIdentifier)
                .NotEmpty();
            // The same guard keeps the nested PositionIdentifier checks from running when
            // PositionIdentifier itself is null.
            RuleFor(x => x.PositionIdentifier.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .When(x => x.PositionIdentifier != null);
            RuleFor(x => x.PositionIdentifier.TypeId)
                .NotNull()
                .IsInEnum()
                .When(x => x.PositionIdentifier != null);
        }
    }
}
