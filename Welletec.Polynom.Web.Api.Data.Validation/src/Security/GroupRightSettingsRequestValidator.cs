/*
 * Requires a group identifier with a positive object id and a defined type id, and a non-null
 * structure right, on a GroupRightSettingsRequest.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class GroupRightSettingsRequestValidator : AbstractValidator<GroupRightSettingsRequest>
{
    public GroupRightSettingsRequestValidator()
    {
        RuleFor(x => x.GroupIdentifier)
            .NotEmpty();

        RuleFor(x => x.GroupIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.GroupIdentifier.TypeId)
            .NotNull()
            .IsInEnum();

        // Only presence is checked; the contents of the right are not validated here.
        RuleFor(x => x.StructureRight)
            .NotNull();
    }
}
