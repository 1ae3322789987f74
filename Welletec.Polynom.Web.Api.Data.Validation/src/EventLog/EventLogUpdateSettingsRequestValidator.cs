/*
 * Registers the four event log settings properties but attaches no checks, so any values for them
 * pass validation.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.EventLog;

public class EventLogUpdateSettingsRequestValidator : AbstractValidator<EventLogUpdateSettingsRequest>
{
    public EventLogUpdateSettingsRequestValidator()
    {
        RuleFor(x => x.AutoClearHistoryStorageTimeInDays);
        RuleFor(x => x.IsAutoClearEnabled);
        RuleFor(x => x.IsLoggingEnabled);
        RuleFor(x => x.IsLoggingEnabledGlobal);
    }
}
