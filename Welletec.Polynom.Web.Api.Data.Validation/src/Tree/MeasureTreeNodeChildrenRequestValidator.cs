using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса связанных объектов дерева единиц измерения.
/// </summary>
public class MeasureTreeNodeChildrenRequestValidator : AbstractValidator<MeasureTreeNodeChildrenRequest>
{
	/// <summary>
	/// Конструктор валидатора запроса связанных объектов дерева единиц измерения.
	/// </summary>
	public MeasureTreeNodeChildrenRequestValidator()
	{
		// The node object must be present. Its ObjectId must be positive, and its TypeId must be a
		// defined enum value.
		RuleFor(x => x.NodeObject)
		 .NotEmpty();

		RuleFor(x => x.NodeObject.ObjectId)
		 .GreaterThan(0)
		 .NotEmpty();

		RuleFor(x => x.NodeObject.TypeId)
		 .NotNull()
		 .IsInEnum();

		RuleFor(x => x.FilterString);

		RuleFor(x => x.FilterOptions)
		 .NotNull().IsInEnum();

		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
