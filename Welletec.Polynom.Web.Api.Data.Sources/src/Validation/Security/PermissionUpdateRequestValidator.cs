/*
 * Checks a permission update request; only ObjectId is constrained, to a positive value, while
 * Name, Description, Code and PermissionItems carry rules with no conditions.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Security
{
    public class PermissionUpdateRequestValidator : AbstractValidator<IUpdatePermissionRequest>
    {
        public PermissionUpdateRequestValidator()
        {
            RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Name);
            RuleFor(x => x.Description);
            RuleFor(x => x.Code);
            RuleFor(x => x.PermissionItems);
        }
    }
}
