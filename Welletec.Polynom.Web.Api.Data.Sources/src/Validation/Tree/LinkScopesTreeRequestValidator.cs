/*
 * Rejects a link-scopes tree request unless its element id is positive and both option fields hold
 * defined enum values.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class LinkScopesTreeRequestValidator : AbstractValidator<ILinkScopesTreeRequest>
{
    public LinkScopesTreeRequestValidator()
    {
        // An element id of 0 fails both rules, while -3 fails only GreaterThan, so only ids of 1
        // and above pass.
        RuleFor(x => x.ElementId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Options).NotNull().IsInEnum();

        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
    }
}
