namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Типы записей в журнале событий.
/// </summary>
public enum EventRecordTypes
{
    /// <summary>
    /// Событие.
    /// </summary>
    Event = 0,

    /// <summary>
    /// Ошибка.
    /// </summary>
    Error = 1
}
