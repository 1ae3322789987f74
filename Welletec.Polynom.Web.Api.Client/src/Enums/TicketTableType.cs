/*
 * Selects the ticket table: all tickets (0) or one of five views of the user's own tickets.
 */
namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Вид таблицы обращений.
/// </summary>
public enum TicketTableType
{
    AllTickets = 0,
    MyIncomingTickets = 1,
    MyOutgoingTickets = 2,
    MyProcessedTickets = 3,
    MyFinishedTickets = 4,
    MyInactiveTickets = 5
}
