using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса на получение дерева связанных взаимосвязей
/// </summary>
public class LinkScopesTreeRequestValidator
	: AbstractValidator<LinkScopesTreeRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkScopesTreeRequestValidator"/>
	/// </summary>
	public LinkScopesTreeRequestValidator()
	{
		RuleFor(x => x.ElementId)
			.GreaterThan(0)
			.NotEmpty();
		// Options and FilterOptions must both be defined enum values. FilterString is registered
		// without a check.
		RuleFor(x => x.Options)
			.NotNull()
			.IsInEnum();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
	}
}
