using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса объектов взаимосвязи.
/// </summary>
public class LinkedElementsByLinkRequestValidator : AbstractValidator<LinkedElementsByLinkRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkedElementsByLinkRequestValidator"/>.
	/// </summary>
	public LinkedElementsByLinkRequestValidator()
	{
		// Only LinkId is checked. The filter and paging rules below have no validators, so any
		// value passes them, including null or zero.
		RuleFor(x => x.LinkId)
		 .GreaterThan(0)
		 .NotEmpty();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
