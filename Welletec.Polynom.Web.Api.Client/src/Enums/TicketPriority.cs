namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Приоритет обращения.
/// </summary>
public enum TicketPriority
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3,
    Maximum = 4
}
