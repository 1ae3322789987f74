#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserNotificationOptionsMapper
{
    public static void Map(this IUserNotificationsOptions dest, IUserNotificationOptions source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);

        // Each flag is tested on its own, so a user can have both, either or neither kind of
        // notification.
        dest.RecievePopupTicketEvents = source.NotificationTypes.HasFlag(NotificationTypes.Inner);
        dest.RecieveEmailTicketEvents = source.NotificationTypes.HasFlag(NotificationTypes.Email);
    }

    public static IUserNotificationsOptions ToUserNotificationOptions(this IUserNotificationOptions source)
    {
        UserNotificationsOptions notificationOptions = new();
        notificationOptions.Map(source);
        return notificationOptions;
    }
}
