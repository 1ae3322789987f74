/*
 * Checks an element links request with FluentValidation, requiring Options and FilterOptions to be
 * defined enum values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class ElementLinksRequestValidator : AbstractValidator<ElementLinksRequest>
{
	public ElementLinksRequestValidator()
	{
		RuleFor(x => x.Options).NotNull().IsInEnum();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
