/*
 * Names each event-log settings property in a rule but attaches no validators, so every
 * combination of values passes.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.EventLog;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.EventLog;

/// <summary>
/// Валидатор запроса на обновление настроек журнала событий.
/// </summary>
public class EventLogUpdateSettingsRequestValidator : AbstractValidator<IEventLogUpdateSettingsRequest>
{
    public EventLogUpdateSettingsRequestValidator()
    {
        // No range check is attached, so a zero or negative day count is not rejected here.
        RuleFor(x => x.AutoClearHistoryStorageTimeInDays);
        RuleFor(x => x.IsAutoClearEnabled);
        RuleFor(x => x.IsLoggingEnabled);
        RuleFor(x => x.IsLoggingEnabledGlobal);
    }
}
