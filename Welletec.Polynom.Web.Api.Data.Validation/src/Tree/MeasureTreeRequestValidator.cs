/*
 * Declares FluentValidation rules for a measure tree request, rejecting it when its filter options
 * hold a value that is not a defined member of their enum type.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class MeasureTreeRequestValidator : AbstractValidator<MeasureTreeRequest>
    {
        public MeasureTreeRequestValidator()
        {
            RuleFor(x => x.FilterString);

            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

            RuleFor(x => x.PageNumber);

            RuleFor(x => x.PageSize);
        }
    }
}
