/*
 * Sends notification messages over SMTP through MailKit and exposes the SMTP settings held in a
 * data container. Each setting property reads or writes the container directly, except the
 * password, which is stored encrypted and decrypted on read. Notify and TestConnection first copy
 * every setting into an immutable MailNotificationSettings snapshot, so later edits to the
 * properties cannot change a send that is already running. Notify does nothing unless email is on
 * both in the shared notification system's type flags and for the owner. It then hands off to a
 * background sender that validates, builds a MIME message, connects, authenticates when the server
 * offers mechanisms, sends, and logs any failure instead of throwing. TestConnection runs the same
 * connect and authenticate path synchronously and lets errors reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;
using Welletec.Polynom.Tools;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using Resources = Welletec.Polynom.Wrapper.Notifications.Resources;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model
{
    /// <summary>
    /// Система уведомлений по электронной почте.
    /// </summary>
    public class MailNotificationSystem : ModelObject, IMailNotificationSystem
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="modelRegistry">Коллекция фабрик и регистров для создания контейнеров данных и делегирования данных контейнера.</param>
        /// <param name="data">Делегат для данных контейнера <see cref="MailNotificationSystemData"/>.</param>
        public MailNotificationSystem(INotificationsModelRegistry modelRegistry,
                 IMailNotificationSystemData data)
                 : base(data, modelRegistry)
        {
            // Kept because the members factory, the shared notification system and the email
            // failure logger are all reached through this registry later.
            _modelRegistry = modelRegistry;
        }

        /// <inheritdoc/>
        public IMailNotificationSystemData Data
        {
            get
            {
                // The constructor only accepts an IMailNotificationSystemData and passes it to the
                // base, so this cast narrows the base value back to that type.
                return (IMailNotificationSystemData)base.Data;
            }
        }

        #region Properties

        private INotificationsModelRegistry _modelRegistry;
        private IMembersFactory MembersFactory
        {
            get
            {
                // Resolved through the common registry on every access rather than cached here.
                return _modelRegistry.CommonModelRegistry.MembersFactory;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Stays null until IsGlobalEnabledMember is first read; after that the same member is
        /// reused.
        /// </summary>
        private ICalculatedMember<bool> _isGlobalEnabled = null;

        private ICalculatedMember<bool> IsGlobalEnabledMember
        {
            get
            {
                // Built once, on first read, by pairing DeriveIsGlobalEnabled with the publishers
                // listed by SubscribeIsGlobalEnabled under the name IsGlobalEnabled.
                return _isGlobalEnabled
                    ?? (_isGlobalEnabled = MembersFactory.CreateCalculatedMember(this,
                        DeriveIsGlobalEnabled,
                        nameof(IsGlobalEnabled), SubscribeIsGlobalEnabled));
            }
        }

        /// <summary>
        /// Lists what the calculated value depends on: the shared notification system object itself
        /// and a proxy for its NotificationTypes member.
        /// </summary>
        private IList<IPublisher> SubscribeIsGlobalEnabled()
        {
            return new List<IPublisher>()
            {
                _modelRegistry.NotificationSystem,
                new MemberProxy(_modelRegistry.NotificationSystem, nameof(INotificationSystem.NotificationTypes))
            };
        }
        private bool DeriveIsGlobalEnabled()
        {
            // True only when the Email bit is set in the shared system's NotificationTypes; any
            // combination without that bit gives false, whatever else is enabled.
            return _modelRegistry.NotificationSystem.NotificationTypes.HasFlag(NotificationTypes.Email);
        }

        /// <inheritdoc/>
        public bool IsGlobalEnabled
        {
            get
            {
                // The value comes from the shared notification system, not from this object's data
                // container.
                return IsGlobalEnabledMember.Value;
            }
        }

        #endregion

        #region IMailNotificationSystem

        /// <inheritdoc/>
        public string Host
        {
            get
            {
                return Data.Host;
            }
            set
            {
                Data.Host = value;
            }
        }

        /// <inheritdoc/>
        public int Port
        {
            get
            {
                return Data.Port;
            }
            set
            {
                Data.Port = value;
            }
        }

        /// <inheritdoc/>
        public MailAuthenticationMechanism AuthenticationMechanism
        {
            get
            {
                return Data.AuthenticationMechanism;
            }

            set
            {
                Data.AuthenticationMechanism = value;
            }
        }

        /// <inheritdoc/>
        public string Login
        {
            get
            {
                return Data.Login;
            }

            set
            {
                Data.Login = value;
            }
        }

        /// <inheritdoc/>
        public string Password
        {
            get
            {
                // The container holds ciphertext; null or empty is returned as is and is never
                // passed to DecryptText.
                return !string.IsNullOrEmpty(Data.Password) ? CryptographyTools.DecryptText(Data.Password) : Data.Password;
            }

            set
            {
                // Null and empty are stored as they are; anything else is encrypted with
                // CryptographyTools before it reaches the data container.
                Data.Password = string.IsNullOrEmpty(value) ? value : CryptographyTools.EncryptText(value);
            }
        }

        /// <inheritdoc/>
        public MailSecureSocketOptions SecureSocketOptions
        {
            get
            {
                return Data.SecureSocketOptions;
            }

            set
            {
                Data.SecureSocketOptions = value;
            }
        }

        /// <inheritdoc/>
        public SslProtocols SslProtocols
        {
            get
            {
                // The container keeps the protocols as an int; the getter casts it back to the
                // SslProtocols flags and the setter stores the flag value as an int.
                return (SslProtocols)Data.SslProtocols;
            }

            set
            {
                Data.SslProtocols = ((int)value);
            }
        }

        /// <inheritdoc/>
        public MailBodyEncoding BodyEncoding
        {
            get
            {
                return Data.BodyEncoding;
            }

            set
            {
                Data.BodyEncoding = value;
            }
        }

        /// <inheritdoc/>
        public string From
        {
            get
            {
                return Data.From;
            }
            set
            {
                Data.From = value;
            }
        }

        /// <inheritdoc/>
        public void Notify(NotificationMessage message, INotificationOwner notifierOwner)
        {
            // Both switches must be on, the global Email flag and the owner's own email setting;
            // otherwise the message is dropped without any log entry.
            if (!IsGlobalEnabled || !notifierOwner.IsEmailNotificationEnabled)
            {
                return;
            }
            // Snapshot of the current settings, with the password already decrypted by the
            // Password getter, so the background send works with fixed values.
            var mailSettings = new MailNotificationSettings(Host, Port, AuthenticationMechanism, Login, Password,
                    SecureSocketOptions, SslProtocols, From, BodyEncoding);
            // Not awaited: NotifyAsync is async void, so Notify returns as soon as NotifyAsync
            // first waits, and send errors are logged there rather than thrown here.
            NotifyAsync(message, notifierOwner, mailSettings);
        }

        /// <inheritdoc/>
        public void TestConnection()
        {
            // Unlike Notify, this skips the enabled checks and ValidateSettings, so connection and
            // authentication errors propagate to the caller.
            var mailSettings = new MailNotificationSettings(Host, Port, AuthenticationMechanism, Login, Password,
                    SecureSocketOptions, SslProtocols, From, BodyEncoding);
            TestConnectionPrivate(mailSettings);
        }

        #endregion

        #region ModelObject

        /// <inheritdoc/>
        protected override void ProcessMemberChangedEvent(string memberName)
        {
            //обработка именования событий и вызова необходима для связки этого класса-модели данных с ViewModel  
            //в VM подписчиками этих событий являются свойства ViewModel, что позволяет получать оповещения об те изменения свойств классов моделей данных, что не поддерживают моделирование или напрямую не связаны с VM.
            //в этом обработчике не надо писать ничего кроме вызова событий. Разумеется, только если ViewModel поддерживает синхронизацию данных с моделью.
            //Все остальные действия по изменению данных связанных свойств - в обработчиках свойств модели. 

            base.ProcessMemberChangedEvent(memberName);
            // Only the listed settings raise PropertyChanged here; members without a case, such as
            // SslProtocols and IsGlobalEnabled, raise nothing beyond what the base call does.
            switch (memberName)
            {
                case nameof(From):
                    OnPropertyChanged("From");
                    break;
                case nameof(Host):
                    OnPropertyChanged("Host");
                    break;
                case nameof(Login):
                    OnPropertyChanged("Login");
                    break;
                case nameof(Password):
                    OnPropertyChanged("Password");
                    break;
                case nameof(Port):
                    OnPropertyChanged("Port");
                    break;
                case nameof(AuthenticationMechanism):
                    OnPropertyChanged("AuthenticationMechanism");
                    break;
                case nameof(SecureSocketOptions):
                    OnPropertyChanged("SecureSocketOptions");
                    break;
                case nameof(BodyEncoding):
                    OnPropertyChanged("BodyEncoding");
                    break;
            }
        }

        #endregion

        private void TestConnectionPrivate(MailNotificationSettings settings)
        {
            // The using block disposes the client only after the finally below has disconnected
            // it.
            using (var smtp = new SmtpClient())
            {
                //если указан протокол, то нужно его установить. если нет, то -  страируется соединение с протоколом по умолчанию
                if (settings.SslProtocols != SslProtocols.None)
                {
                    // SslProtocols.None leaves the client's default protocol choice in place; any
                    // other value limits the TLS versions the client will use.
                    smtp.SslProtocols = settings.SslProtocols;
                }

                try
                {
                    // The security option is mapped to MailKit's enum before the call, so an
                    // unmapped value throws before any connection is attempted.
                    smtp.Connect(settings.Host, settings.Port, ConvertMailSecureSocketOptionsToMailkit(settings.SecureSocketOptions));
                    // Authentication runs only when the server advertised at least one mechanism;
                    // a server that offers none is used without logging in, even when credentials
                    // are set.
                    if (smtp.AuthenticationMechanisms.Count > 0)
                    {
                        AuthenticateClient(smtp, settings);
                    }

                    if (smtp.IsConnected)
                    {
                        // A NOOP round trip confirms that the session still answers after
                        // authentication.
                        smtp.NoOp(); // выполняем какие-то действия чтобы проверить аутентификацию
                        // Sends VRFY for the sender address to check that the server knows it.
                        try
                        {
                            //проверка наличия адреса отправителя
                            smtp.Verify(settings.From);
                        }
                        catch (SmtpCommandException ex)
                        {
                            // Only AuthenticationRequired and TransactionFailed are rethrown; any
                            // other VRFY reply code is ignored, so for example a server that
                            // refuses VRFY still passes the test.
                            switch (ex.StatusCode)
                            {
                                case SmtpStatusCode.AuthenticationRequired:
                                case SmtpStatusCode.TransactionFailed:
                                    throw;
                                default:
                                    break;
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on both success and failure; true asks MailKit to send QUIT before
                    // closing.
                    smtp.Disconnect(true);
                }
            }
        }

        private void AuthenticateClient(SmtpClient smtp, MailNotificationSettings settings)
        {
            switch (settings.AuthenticationMechanism)
            {
                // Authenticate(login, password) lets MailKit choose one of the mechanisms the
                // server advertised.
                case MailAuthenticationMechanism.PasswordWithoutProtected:
                    smtp.Authenticate(settings.Login, settings.Password);
                    break;
                case MailAuthenticationMechanism.PasswordWithSasl:
                    // Forces CRAM-MD5 with the same credentials, so the call fails if the server
                    // does not accept that mechanism.
                    var auth = new MailKit.Security.SaslMechanismCramMd5(settings.Login, settings.Password);
                    smtp.Authenticate(auth);
                    break;
                case MailAuthenticationMechanism.NoAuthentication:
                    break;
                default:
                    // Any other enum value aborts with an exception instead of carrying on
                    // unauthenticated.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Async counterpart of AuthenticateClient with the same mapping from mechanism to MailKit
        /// call; both switches must change together when a mechanism is added.
        /// </summary>
        private async Task AuthenticateClientAsync(SmtpClient smtp, MailNotificationSettings settings)
        {
            switch (settings.AuthenticationMechanism)
            {
                case MailAuthenticationMechanism.PasswordWithoutProtected:
                    await smtp.AuthenticateAsync(settings.Login, settings.Password);
                    break;
                case MailAuthenticationMechanism.PasswordWithSasl:
                    var auth = new MailKit.Security.SaslMechanismCramMd5(settings.Login, settings.Password);
                    await smtp.AuthenticateAsync(auth);
                    break;
                case MailAuthenticationMechanism.NoAuthentication:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Уведомить пользователя о событии
        /// </summary>
        /// <param name="message">Сообщение</param>
        /// <param name="notifierOwner">Владелец (кому свойственно уведомление)</param>
        /// <param name="settings">Настройки email</param>
        private async void NotifyAsync(NotificationMessage message, INotificationOwner notifierOwner, MailNotificationSettings settings)
        {
            // Every exception, from parsing through sending, is caught below and written to the
            // email log with its message as the reason; nothing is rethrown.
            try
            {
                // A non-null result is the first failed check; it is logged and nothing is sent.
                var error = ValidateSettings(settings);
                if (!string.IsNullOrEmpty(error))
                {
                    Log(error, message.Subject, message.Body, notifierOwner);
                    return;
                }
                //проверка заполненности адреса в настройках уже была при валидации
                var fromAddress = MailboxAddress.Parse(settings.From);
                // The recipient comes from the owner; an empty or unparsable address is logged as
                // missing and the send is skipped.
                if (string.IsNullOrEmpty(notifierOwner.EmailForNotifications) ||
                 !MailboxAddress.TryParse(notifierOwner.EmailForNotifications, out var toAddress))
                {
                    Log(Resources.StringResources.MailNotificationSystemEmailEmpty, message.Subject, message.Body,
                        notifierOwner);
                    return;
                }
                // The message and the client are both disposed when the block ends, after the
                // finally has disconnected.
                using (var email = CreateMessage(message, fromAddress, toAddress, settings))
                using (var smtp = new SmtpClient())
                {
                    //если указан протокол, то нужно его установить. если нет, то -  страируется соединение с протоколом по умолчанию
                    if (settings.SslProtocols != SslProtocols.None)
                    {
                        smtp.SslProtocols = settings.SslProtocols;
                    }

                    try
                    {
                        // If connecting fails, the finally below still runs before the outer catch
                        // logs the error.
                        await smtp.ConnectAsync(settings.Host, settings.Port, ConvertMailSecureSocketOptionsToMailkit(settings.SecureSocketOptions));
                        // Same rule as the connection test: credentials are used only if the
                        // server lists at least one mechanism.
                        if (smtp.AuthenticationMechanisms.Count > 0)
                        {
                            await AuthenticateClientAsync(smtp, settings);
                        }
                        await smtp.SendAsync(email);
                    }
                    finally
                    {
                        // Sends QUIT and closes; if this call throws, that exception replaces any
                        // earlier one, and it is the one the outer catch logs.
                        await smtp.DisconnectAsync(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message, message.Subject, message.Body, notifierOwner);
            }
        }

        /// <summary>
        /// Builds a single-sender, single-recipient message whose only body part is the plain text
        /// from BodyBuilder.TextBody.
        /// </summary>
        private MimeMessage CreateMessage(NotificationMessage message, MailboxAddress from, MailboxAddress to, MailNotificationSettings settings)
        {
            var email = new MimeMessage();
            email.From.Add(from);
            email.To.Add(to);
            email.Subject = message.Subject;
            var bodyBuilder = new BodyBuilder
            {
                TextBody = message.Body
            };
            email.Body = bodyBuilder.ToMessageBody();
            // MailBodyEncoding.None keeps MimeKit's default charset; any other value is used as a
            // code page number for Encoding.GetEncoding, which throws for an unknown one, and
            // NotifyAsync then logs that error.
            if (settings.BodyEncoding != MailBodyEncoding.None)
            {
                email.Body.ContentType.CharsetEncoding = Encoding.GetEncoding((int)settings.BodyEncoding);
            }
            return email;
        }

        /// <summary>
        /// Checks fields in a fixed order and returns the text for the first problem, or null when
        /// all pass: host, port range, sender presence, sender syntax, login, password. Login and
        /// password are required here whatever AuthenticationMechanism is set to.
        /// </summary>
        private static string ValidateSettings(MailNotificationSettings settings)
        {
            if (string.IsNullOrEmpty(settings.Host))
            {
                return Resources.StringResources.MailNotificationSystemHostEmpty;
            }

            // Allowed range is 0 to 65535; for example, port 70000 fails, and the message is
            // formatted with 65535 as the limit.
            if (settings.Port is < ushort.MinValue or > ushort.MaxValue)
            {
                return string.Format(Resources.StringResources.MailNotificationSystemHostRange, ushort.MaxValue);
            }

            if (string.IsNullOrEmpty(settings.From))
            {
                return Resources.StringResources.MailNotificationSystemSenderAddressEmpty;
            }

            if (!MailboxAddress.TryParse(settings.From, out var _))
            {
                return string.Format(Resources.StringResources.MailNotificationSystemSenderAddressUnknown, settings.From);
            }

            if (string.IsNullOrEmpty(settings.Login))
            {
                return Resources.StringResources.MailNotificationSystemLoginEmpty;
            }

            if (string.IsNullOrEmpty(settings.Password))
            {
                return Resources.StringResources.MailNotificationSystemPasswordEmpty;
            }

            return null;
        }

        /// <summary>
        /// Writes one multi-line Info entry to the lost-email logger: recipient, reason, subject
        /// and body, each on its own line built from a resource format string.
        /// </summary>
        private void Log(string reason, string subject, string body, INotificationOwner notifierOwner)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(Resources.StringResources.MailNotificationSystemFailedSendEmailToUser,
                notifierOwner.EmailForNotifications));
            sb.AppendLine(string.Format(Resources.StringResources.MailNotificationSystemReason, reason));
            sb.AppendLine(string.Format(Resources.StringResources.MailNotificationSystemSubject, subject));
            sb.AppendLine(string.Format(Resources.StringResources.MailNotificationSystemBody, body));
            _modelRegistry.EmailNotificationLogger.Info(sb.ToString());
        }

        /// <summary>
        /// One-to-one mapping onto MailKit's values; an unknown value throws
        /// ArgumentOutOfRangeException, which NotifyAsync logs and TestConnection passes on to its
        /// caller.
        /// </summary>
        private MailKit.Security.SecureSocketOptions ConvertMailSecureSocketOptionsToMailkit(MailSecureSocketOptions options)
        {
            switch (options)
            {
                case MailSecureSocketOptions.None:
                    return MailKit.Security.SecureSocketOptions.None;
                case MailSecureSocketOptions.Auto:
                    return MailKit.Security.SecureSocketOptions.Auto;
                case MailSecureSocketOptions.SslOnConnect:
                    return MailKit.Security.SecureSocketOptions.SslOnConnect;
                case MailSecureSocketOptions.StartTls:
                    return MailKit.Security.SecureSocketOptions.StartTls;
                case MailSecureSocketOptions.StartTlsWhenAvailable:
                    return MailKit.Security.SecureSocketOptions.StartTlsWhenAvailable;
                default:
                    throw new ArgumentOutOfRangeException(nameof(options), options, null);
            }
        }

        /// <summary>
        /// Immutable snapshot of the settings for one send or one test; it holds the password in
        /// decrypted form.
        /// </summary>
        private readonly struct MailNotificationSettings
        {
            public MailNotificationSettings(string host, int port, MailAuthenticationMechanism authenticationMechanism, string login, string password, MailSecureSocketOptions secureSocketOptions, SslProtocols sslProtocols, string from, MailBodyEncoding bodyEncoding)
            {
                Host = host;
                Port = port;
                AuthenticationMechanism = authenticationMechanism;
                Login = login;
                Password = password;
                SecureSocketOptions = secureSocketOptions;
                SslProtocols = sslProtocols;
                From = from;
                BodyEncoding = bodyEncoding;
            }

            public string Host { get; }

            public int Port { get; }

            public MailAuthenticationMechanism AuthenticationMechanism { get; }

            public string Login { get; }

            public string Password { get; }

            public MailSecureSocketOptions SecureSocketOptions { get; }

            public SslProtocols SslProtocols { get; }

            public string From { get; }

            public MailBodyEncoding BodyEncoding { get; }
        }
    }
}
