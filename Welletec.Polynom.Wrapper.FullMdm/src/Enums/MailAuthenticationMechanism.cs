namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How the mail notification system signs in to the mail server.
    /// </summary>
    public enum MailAuthenticationMechanism : uint
    {
        NoAuthentication = 0,
        PasswordWithoutProtected = 1,
        PasswordWithSasl = 2,
    }
}
