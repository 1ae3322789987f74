namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Характер обращения.
/// </summary>
public enum TicketNature
{
    None = 0,
    Addition = 1,
    Changing = 2,
    Deletion = 3
}
