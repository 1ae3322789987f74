/*
 * Checks a request that changes a group's right settings: it needs a group identifier with a
 * positive ObjectId and a defined, non-default TypeId, plus a non-null StructureRight.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    public class GroupRightSettingsRequestValidator : AbstractValidator<IGroupRightSettingsRequest>
    {
        public GroupRightSettingsRequestValidator()
        {
            RuleFor(x => x.GroupIdentifier).NotEmpty();
            RuleFor(x => x.GroupIdentifier.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.GroupIdentifier.TypeId).NotEmpty().IsInEnum().NotNull();
            RuleFor(x => x.StructureRight).NotNull();
        }
    }
}
