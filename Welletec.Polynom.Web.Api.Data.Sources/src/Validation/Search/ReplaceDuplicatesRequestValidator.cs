/*
 * Rejects a replace-duplicates request whose DuplicateItems collection is null or has no elements;
 * no other field is checked.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Search;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Search
{
    public class ReplaceDuplicatesRequestValidator : AbstractValidator<IReplaceDuplicatesRequest>
    {
        public ReplaceDuplicatesRequestValidator()
        {
            RuleFor(x => x.DuplicateItems).NotEmpty();
        }
    }
}
