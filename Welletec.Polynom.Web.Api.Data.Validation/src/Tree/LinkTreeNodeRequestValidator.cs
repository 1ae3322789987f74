using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса на получение объекта дерева взаимосвязей
/// </summary>
public class LinkTreeNodeRequestValidator
	: AbstractValidator<LinkTreeNodeRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkTreeNodeRequestValidator"/>
	/// </summary>
	public LinkTreeNodeRequestValidator()
	{
		// All three identifiers must be positive. For example, an ElementId of -1 fails
		// GreaterThan, and 0 fails both checks.
		RuleFor(x => x.ElementId)
			.GreaterThan(0)
			.NotEmpty();
		RuleFor(x => x.LinkDefinitionEndId)
			.GreaterThan(0)
			.NotEmpty();
		RuleFor(x => x.ObjectId)
			.GreaterThan(0)
			.NotEmpty();
		RuleFor(x => x.TypeId)
			.NotNull()
			.IsInEnum();
	}
}
