/*
 * Rejects a ReplaceDuplicatesRequest whose DuplicateItems is null or holds no items; no other
 * property is checked.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Search;

public class ReplaceDuplicatesRequestValidator : AbstractValidator<ReplaceDuplicatesRequest>
{
    public ReplaceDuplicatesRequestValidator()
    {
        RuleFor(x => x.DuplicateItems)
            .NotEmpty();
    }
}
