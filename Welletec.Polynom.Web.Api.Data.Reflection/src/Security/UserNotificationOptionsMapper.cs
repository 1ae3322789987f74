/*
 * Turns a wrapper user's notification type flags into the two booleans of the client
 * UserNotificationsOptions model, after the base mapper copies identity. ToUserNotificationOptions
 * creates the model and fills it through Map.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserNotificationOptionsMapper
{
    /// <summary>
    /// Unlike the user and role mappers, no write-access mapping runs here. A null source leaves
    /// both booleans at their defaults.
    /// </summary>
    public static void Map(this IUserNotificationsOptions dest, IUserNotificationOptions source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);

        // Each flag is tested on its own, so a user can have both, either or neither kind of
        // notification.
        dest.RecievePopupTicketEvents = source.NotificationTypes.HasFlag(NotificationTypes.Toast);
        dest.RecieveEmailTicketEvents = source.NotificationTypes.HasFlag(NotificationTypes.Email);
    }

    public static IUserNotificationsOptions ToUserNotificationOptions(this IUserNotificationOptions source)
    {
        UserNotificationsOptions notificationOptions = new();
        notificationOptions.Map(source);
        return notificationOptions;
    }
}
