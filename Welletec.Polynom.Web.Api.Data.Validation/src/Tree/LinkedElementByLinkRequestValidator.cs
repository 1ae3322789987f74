using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

/// <summary>
/// Валидатор запроса на получение связанного элемента
/// </summary>
public class LinkedElementByLinkRequestValidator
	: AbstractValidator<LinkedElementByLinkRequest>
{
	/// <summary>
	/// Конструктор <see cref="LinkedElementByLinkRequestValidator"/>
	/// </summary>
	public LinkedElementByLinkRequestValidator()
	{
		// Zero fails both GreaterThan and NotEmpty, so it can report two errors for the same
		// property because the rule keeps running after the first failure.
		RuleFor(x => x.LinkId)
			.GreaterThan(0)
			.NotEmpty();
		RuleFor(x => x.ObjectId)
			.GreaterThan(0)
			.NotEmpty();
	}
}
