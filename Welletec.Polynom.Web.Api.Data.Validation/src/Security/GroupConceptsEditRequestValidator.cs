/*
 * Validates a GroupConceptsEditRequest by requiring a group identifier with a positive object id
 * and a defined type id, plus a positive concept id.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class GroupConceptsEditRequestValidator : AbstractValidator<GroupConceptsEditRequest>
{
    public GroupConceptsEditRequestValidator()
    {
        RuleFor(x => x.GroupIdentifier)
            .NotEmpty(); 
        RuleFor(x => x.GroupIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        
        // IsInEnum fails any value that is not one of the enum's declared members, such as an
        // integer cast to the enum that falls outside them.
        RuleFor(x => x.GroupIdentifier.TypeId)
            .NotNull()
            .IsInEnum();

        RuleFor(x => x.ConceptId)
            .NotEmpty()
            .GreaterThan(0);
    }
}
