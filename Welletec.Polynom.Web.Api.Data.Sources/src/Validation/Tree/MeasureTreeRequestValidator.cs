/*
 * Checks a measure tree request, where only the filter options are constrained, to a non-null,
 * defined enum value.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class MeasureTreeRequestValidator : AbstractValidator<IMeasureTreeRequest>
{
    public MeasureTreeRequestValidator()
    {
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        // No validator is attached, so any value is accepted.
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
