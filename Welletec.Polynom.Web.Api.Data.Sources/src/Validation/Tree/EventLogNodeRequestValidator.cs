/*
 * Rejects an event log node request unless it names a parent node with a positive id and a defined
 * type, and valid filter options.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class EventLogNodeRequestValidator: AbstractValidator<IEventLogNodeRequest>
{
    public EventLogNodeRequestValidator()
    {
        RuleFor(x => x.ParentNodeObject).NotEmpty();
        // NotEmpty rejects the default 0, and GreaterThan(0) also rejects negatives such as -5.
        RuleFor(x => x.ParentNodeObject.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.ParentNodeObject.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
