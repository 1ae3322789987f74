/*
 * Request contract carrying a user's email and popup ticket-event switches; System.Text.Json knows
 * UpdateUserNotificationsOptionsRequest as its one derived type, and any other runtime type is
 * written as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateUserNotificationsOptionsRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateUserNotificationsOptionsRequest))]
public interface IUpdateUserNotificationsOptionsRequest : IWebApiRequest
{
    bool RecieveEmailTicketEvents { get; set; }
    bool RecievePopupTicketEvents { get; set; }
}
