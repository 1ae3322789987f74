namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип сообщения обращения.
/// </summary>
public enum TicketMessageType
{
    None = 0,
    Comment = 1,
    SystemEvent = 2
}
