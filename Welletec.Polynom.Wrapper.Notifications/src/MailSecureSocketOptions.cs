/*
 * Socket security modes for the mail connection, with fixed uint values 0 to 4.
 */
namespace Welletec.Polynom.Wrapper.Notifications;

public enum MailSecureSocketOptions : uint
{
    None = 0,
    Auto = 1,
    SslOnConnect = 2,
    StartTls = 3,
    StartTlsWhenAvailable = 4
}
