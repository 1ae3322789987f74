/*
 * Ticket statuses as fixed codes 0 to 6, None being 0.
 */
namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Статус обращения.
/// </summary>
public enum TicketStatus
{
    None = 0,
    Inactive = 1,
    Canceled = 2,
    Active = 3,
    Returned = 4,
    Rejected = 5,
    Completed = 6
}
