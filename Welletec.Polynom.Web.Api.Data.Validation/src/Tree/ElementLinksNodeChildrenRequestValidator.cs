/*
 * Checks an element links node children request with FluentValidation. The node object must be
 * present with a positive id and a defined type, the link definition end id must be positive, and
 * both option fields must be defined enum values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class ElementLinksNodeChildrenRequestValidator : AbstractValidator<ElementLinksNodeChildrenRequest>
{
	public ElementLinksNodeChildrenRequestValidator()
	{
		RuleFor(x => x.NodeObject).NotEmpty();
		RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
		RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);

		// NotEmpty rejects the default 0, and GreaterThan(0) also rejects negative ids such as -1.
		RuleFor(x => x.LinkDefinitionEndId).NotEmpty().GreaterThan(0);
		RuleFor(x => x.Options).NotNull().IsInEnum();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
