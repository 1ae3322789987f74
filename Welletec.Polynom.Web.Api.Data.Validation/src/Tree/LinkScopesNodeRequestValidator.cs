using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса на получение объекта дерева связанных взаимосвязей
/// </summary>
public class LinkScopesNodeRequestValidator
	: AbstractValidator<LinkScopesNodeRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkScopesNodeRequestValidator"/>
	/// </summary>
	public LinkScopesNodeRequestValidator()
	{
		RuleFor(x => x.ElementId)
			.GreaterThan(0)
			.NotEmpty();
		RuleFor(x => x.ObjectId)
			.GreaterThan(0)
			.NotEmpty();
		// IsInEnum rejects integer values that no member of the enum defines, for example a number
		// cast into the enum type.
		RuleFor(x => x.TypeId)
			.NotNull()
			.IsInEnum();
	}
}
