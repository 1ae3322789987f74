/*
 * Stored notification options with the same two flags as UpdateUserNotificationsOptionsRequest,
 * built on an IdentifiableObject base.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UserNotificationsOptions : IdentifiableObject, IUserNotificationsOptions
{
    public bool RecieveEmailTicketEvents { get; set; }
    public bool RecievePopupTicketEvents { get; set; }
}
