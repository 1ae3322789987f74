/*
 * Checks an add-position request: both the target identifier and the position identifier must be
 * present, each with an object id above zero and a type id that is a defined member of its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.User;

public class AddPositionRequestValidator : AbstractValidator<AddPositionRequest>
{
    public AddPositionRequestValidator()
    {
        this.RuleFor(x => x.Identifier)
            .NotEmpty();
        // The When guard skips the nested checks while Identifier is null, so only the NotEmpty
        // error above is reported for it. An ObjectId of 0 fails both NotEmpty and GreaterThan,
        // while -3 fails only GreaterThan.
        this.RuleFor(x => x.Identifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.Identifier != null);
        this.RuleFor(x => x.Identifier.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.Identifier != null);

        this.RuleFor(x => x.PositionIdentifier)
            .NotEmpty();
        this.RuleFor(x => x.PositionIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.PositionIdentifier != null);
        this.RuleFor(x => x.PositionIdentifier.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.PositionIdentifier != null);
    }
}
