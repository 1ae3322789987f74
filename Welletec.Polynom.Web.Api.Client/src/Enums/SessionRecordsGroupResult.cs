namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Результат сеанса.
/// </summary>
public enum SessionRecordsGroupResult
{
    Opened = 0,
    Closed = 1,
    Failed = 2
}
