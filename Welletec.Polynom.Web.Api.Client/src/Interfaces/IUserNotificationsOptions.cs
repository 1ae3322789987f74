/*
 * Read-side counterpart of IUpdateUserNotificationsOptionsRequest, holding the same two
 * ticket-event switches on an identifiable object; UserNotificationsOptions is its registered
 * type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UserNotificationsOptions))]
public interface IUserNotificationsOptions : IIdentifiableObject
{
    bool RecieveEmailTicketEvents { get; set; }
    bool RecievePopupTicketEvents { get; set; }
}
