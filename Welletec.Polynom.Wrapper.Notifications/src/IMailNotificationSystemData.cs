/*
 * Persistent data contract of the mail channel: server host and port, authentication mode and
 * credentials, sender address, socket security, SSL protocols and body encoding, plus a link back
 * to its notification system.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface IMailNotificationSystemData : ICoreObject, IPublisher
{
#region Properties
    string Host 
    {
        get;
        set;
    }

    int Port 
    {
        get;
        set;
    }

    MailAuthenticationMechanism AuthenticationMechanism 
    {
        get;
        set;
    }

    string Login 
    {
        get;
        set;
    }

    string Password 
    {
        get;
        set;
    }

    string From 
    {
        get;
        set;
    }
    
    MailSecureSocketOptions SecureSocketOptions
    {
        get;
        set;
    }
    
    /// <summary>
    /// Stored as int; IMailNotificationSystem exposes it as the SslProtocols enum.
    /// </summary>
    int SslProtocols
    {
        get;
        set;
    }
    
    MailBodyEncoding BodyEncoding
    {
        get;
        set;
    }
    
    INotificationSystemData NotificationSystem
    {
        get; 
        set;
    }
#endregion
}
