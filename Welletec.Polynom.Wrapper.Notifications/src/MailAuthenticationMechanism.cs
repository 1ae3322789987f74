/*
 * Mail authentication modes with fixed uint values 0 to 2, stored as uint.
 */
namespace Welletec.Polynom.Wrapper.Notifications;

public enum MailAuthenticationMechanism : uint
{
    NoAuthentication = 0,
    PasswordWithoutProtected = 1,
    PasswordWithSasl = 2
}
