/*
 * Request model with two notification flags, for email and popup ticket events, both false by
 * default.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateUserNotificationsOptionsRequest : WebApiRequest, IUpdateUserNotificationsOptionsRequest
{
    public bool RecieveEmailTicketEvents { get; set; }
    public bool RecievePopupTicketEvents { get; set; }
}
