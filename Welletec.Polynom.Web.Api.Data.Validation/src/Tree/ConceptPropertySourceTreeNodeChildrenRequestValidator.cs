/*
 * Checks a request for a concept property source tree node's children with FluentValidation. The
 * node object must be present, with a positive id and a defined type, and Options and
 * FilterOptions must be defined enum values.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class ConceptPropertySourceTreeNodeChildrenRequestValidator : AbstractValidator<ConceptPropertySourceTreeNodeChildrenRequest>
{
	public ConceptPropertySourceTreeNodeChildrenRequestValidator()
	{
		RuleFor(x => x.NodeObject).NotEmpty();

		// The When guard skips the nested checks if NodeObject is null, so a missing node is
		// reported only by the NotEmpty rule above.
		RuleFor(x => x.NodeObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.NodeObject != null);
		RuleFor(x => x.NodeObject.TypeId).NotNull().IsInEnum().When(x => x.NodeObject != null);

		RuleFor(x => x.Options).NotNull().IsInEnum();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
