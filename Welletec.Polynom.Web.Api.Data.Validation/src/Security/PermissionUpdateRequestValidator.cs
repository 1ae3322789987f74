/*
 * Validates an UpdatePermissionRequest by requiring a positive ObjectId; name, description, code
 * and permission items are registered without any check, so any value passes.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class PermissionUpdateRequestValidator : AbstractValidator<UpdatePermissionRequest>
{
    public PermissionUpdateRequestValidator()
    {
        RuleFor(x => x.ObjectId)
            .NotEmpty()
            .GreaterThan(0);

        RuleFor(x => x.Name);

        RuleFor(x => x.Description);

        RuleFor(x => x.Code);

        RuleFor(x => x.PermissionItems);
    }
}
