/*
 * Model-level contract for the mail channel. It wraps IMailNotificationSystemData and exposes the
 * outgoing server, credentials, sender, socket security and body encoding settings. Notify sends a
 * message on an owner's behalf, and TestConnection checks the configured server.
 */
using System.Security.Authentication;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface IMailNotificationSystem : IModelObject 
{
     IMailNotificationSystemData Data { get; }
     
     bool IsGlobalEnabled { get; }
     
     string Host { get; set; }

     int Port { get; set; }
     
     MailAuthenticationMechanism AuthenticationMechanism { get; set; }

     string Login { get; set; }

     string Password { get; set; }
     
     MailSecureSocketOptions SecureSocketOptions { get; set;}

     string From { get; set; }
     
     /// <summary>
     /// Typed as SslProtocols here, while the underlying data stores the same setting as an int.
     /// </summary>
     SslProtocols SslProtocols { get; set;}
     
     MailBodyEncoding BodyEncoding { get; set;}

     void Notify(NotificationMessage message, INotificationOwner notifierOwner);

     void TestConnection();
}
