using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса связанных объектов дерева области связей.
/// </summary>
public class LinkScopesTreeNodeChildrenRequestValidator : AbstractValidator<LinkScopesTreeNodeChildrenRequest>
{
	/// <summary>
	/// Конструктор валидатора запроса связанных объектов дерева области связей.
	/// </summary>
	public LinkScopesTreeNodeChildrenRequestValidator()
	{
		// The whole node object must be present. The rules on ObjectId and TypeId that follow are
		// read through it.
		RuleFor(x => x.NodeObject)
		 .NotEmpty();

		RuleFor(x => x.NodeObject.ObjectId)
		 .GreaterThan(0)
		 .NotEmpty();

		RuleFor(x => x.NodeObject.TypeId)
		 .NotNull()
		 .IsInEnum();

		// Options and FilterOptions must both be defined enum values. Paging and filter text are
		// registered without checks.
		RuleFor(x => x.Options)
		 .IsInEnum()
		 .NotNull();

		RuleFor(x => x.FilterString);

		RuleFor(x => x.FilterOptions)
		 .NotNull().IsInEnum();

		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
