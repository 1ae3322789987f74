/*
 * Exposes an owner's notification email address and whether email notifications are enabled for
 * it.
 */
namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface IEmailAddressOwner
{
    string EmailForNotifications { get; }

    bool IsEmailNotificationEnabled { get; }
}
