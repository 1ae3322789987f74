/*
 * Validates a linked-elements list request with FluentValidation: only ElementId is checked, so
 * any filter or paging values pass.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса объектов взаимосвязи.
/// </summary>
public class LinkedElementsListViewRequestValidator : AbstractValidator<LinkedElementsListViewRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkedElementsListViewRequestValidator"/>.
	/// </summary>
	public LinkedElementsListViewRequestValidator()
	{
		// An ElementId of 0 fails both GreaterThan and NotEmpty, giving two errors.
		RuleFor(x => x.ElementId)
		 .GreaterThan(0)
		 .NotEmpty();
		RuleFor(x => x.FilterString);
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
