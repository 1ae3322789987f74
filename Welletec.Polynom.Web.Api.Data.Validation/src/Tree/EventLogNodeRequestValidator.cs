/*
 * Checks an event log node request with FluentValidation. The parent node object must be present,
 * its ObjectId positive and its TypeId a defined enum value, and FilterOptions must be a defined
 * enum value.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class EventLogNodeRequestValidator : AbstractValidator<EventLogNodeRequest>
{
	public EventLogNodeRequestValidator()
	{
		// NotEmpty on this object reference fails when ParentNodeObject is null.
		RuleFor(x => x.ParentNodeObject).NotEmpty();
		RuleFor(x => x.ParentNodeObject.ObjectId).NotEmpty().GreaterThan(0);
		RuleFor(x => x.ParentNodeObject.TypeId).NotNull().IsInEnum();

		RuleFor(x => x.FilterString);
		RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
		RuleFor(x => x.PageNumber);
		RuleFor(x => x.PageSize);
	}
}
