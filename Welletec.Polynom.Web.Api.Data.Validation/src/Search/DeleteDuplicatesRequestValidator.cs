/*
 * Rejects a DeleteDuplicatesRequest whose DuplicateItems is null or holds no items; it checks
 * nothing else.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Search;

public class DeleteDuplicatesRequestValidator : AbstractValidator<DeleteDuplicatesRequest>
{
    public DeleteDuplicatesRequestValidator()
    {
        RuleFor(x => x.DuplicateItems)
            .NotEmpty();
    }
}
