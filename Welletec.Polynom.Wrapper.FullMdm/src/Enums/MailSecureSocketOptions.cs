namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How the connection to the mail server is secured.
    /// </summary>
    public enum MailSecureSocketOptions : uint
    {
        None = 0,
        Auto = 1,
        SslOnConnect = 2,
        StartTls = 3,
        StartTlsWhenAvailable = 4,
    }
}
