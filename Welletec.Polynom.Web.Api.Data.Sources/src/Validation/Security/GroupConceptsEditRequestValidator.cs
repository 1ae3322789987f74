/*
 * Checks a request that edits a group's concepts: the group identifier must be present with a
 * positive ObjectId and a defined, non-default TypeId, and ConceptId must be positive.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    public class GroupConceptsEditRequestValidator : AbstractValidator<IGroupConceptsEditRequest>
    {      

        public GroupConceptsEditRequestValidator()
        {
            RuleFor(x => x.GroupIdentifier).NotEmpty();
            RuleFor(x => x.GroupIdentifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.GroupIdentifier.TypeId).NotEmpty().IsInEnum().NotNull();
            RuleFor(x => x.ConceptId).NotEmpty().GreaterThan(0);
        }
    }
}
