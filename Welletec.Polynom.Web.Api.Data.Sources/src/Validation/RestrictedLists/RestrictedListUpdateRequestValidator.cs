/*
 * Validates a restricted-list update whose only constraint is a positive object id, so 0 or -2
 * fails while any name, description, code or flag value passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.RestrictedLists;

public class RestrictedListUpdateRequestValidator : AbstractValidator<IUpdateRestrictedListRequest>
{
    public RestrictedListUpdateRequestValidator()
    {
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Name);
        RuleFor(x => x.Description);
        RuleFor(x => x.Code);
        RuleFor(x => x.IsMandatory);
    }
}
