/*
 * Validates an event log tree request, constraining only FilterOptions to a defined enum member.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class EventLogTreeRequestValidator: AbstractValidator<IEventLogTreeRequest>
{
    public EventLogTreeRequestValidator()
    {
        RuleFor(x => x.FilterString);
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();
        // From, To and Refresh have no chained validator, so any value passes.
        RuleFor(x => x.From);
        RuleFor(x => x.To);
        RuleFor(x => x.Refresh);
    }
}
