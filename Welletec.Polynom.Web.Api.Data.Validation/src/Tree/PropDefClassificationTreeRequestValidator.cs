/*
 * Validates a request for the whole property-definition classification tree. Unlike the
 * node-children request, it names no node, so the checks cover only the tree options and the
 * filter options, each of which must be a defined enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class PropDefClassificationTreeRequestValidator : AbstractValidator<PropDefClassificationTreeRequest>
    {
        public PropDefClassificationTreeRequestValidator()
        {
            RuleFor(x => x.Options).NotNull().IsInEnum();

            RuleFor(x => x.FilterString);

            RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
        }
    }
}
