/*
 * Validates event log tree requests, where only FilterOptions is checked and must be a defined
 * enum value; FilterString, From, To and Refresh get rules with no checks, so any value passes.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree;

public class EventLogTreeRequestValidator : AbstractValidator<EventLogTreeRequest>
{
    /// <inheritdoc />
    public EventLogTreeRequestValidator()
    {
        RuleFor(x => x.FilterString);

        // IsInEnum rejects a number cast to the enum type that matches no value the enum defines.
        RuleFor(x => x.FilterOptions).NotNull().IsInEnum();

        RuleFor(x => x.From);
        
        RuleFor(x => x.To);
        
        RuleFor(x => x.Refresh);
    }
}
