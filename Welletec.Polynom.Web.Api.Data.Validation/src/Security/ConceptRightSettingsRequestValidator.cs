/*
 * Checks a ConceptRightSettingsRequest: it needs a positive concept id, a group identifier with a
 * positive object id and a defined type, and a set right.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class ConceptRightSettingsRequestValidator : AbstractValidator<ConceptRightSettingsRequest>
{
    public ConceptRightSettingsRequestValidator()
    {
        // NotEmpty rejects 0 and GreaterThan(0) rejects negatives. So an id of 0 gives two errors,
        // while -5 gives one.
        RuleFor(x => x.ConceptId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.GroupIdentifier)
            .NotEmpty();
        
        RuleFor(x => x.GroupIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.GroupIdentifier.TypeId)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.Right)
            .NotNull();

    }
}
