/*
 * Tests the notification module. Notify builds the notifications registry over an in-memory object
 * manager, sets up a mail and a toast notification system, and notifies one user. The tests check
 * the mail received by a local SMTP server, the failure log when the server refuses the sign-in,
 * deletion of a pinned toast, and the encryption of the stored mail password. OpenModel runs
 * before each test and loads the notifications and security assemblies before it builds the full
 * model manager.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using netDumbster.smtp;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.StorageService;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model.Exceptions;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications;

namespace Welletec.Polynom.Web.Api.Data.Tests.Notifications;

[TestFixture]
public class NotificationsTests
{
    /// <summary>
    /// OpenModel makes a new object manager for each test. Notify and the toast and mail data
    /// objects all use it.
    /// </summary>
    private CoreObjectManager _objectManager;

    [SetUp]
    public void OpenModel()
    {
        // The model of the stored classes of the loaded assemblies, 020's among them, as the host makes it when it opens a storage.
        System.Reflection.Assembly.Load("Welletec.Polynom.Wrapper.Notifications");
        // The assemblies are loaded before CreateFullModelManager so that the model built next can
        // include their classes.
        System.Reflection.Assembly.Load("Welletec.Polynom.Kernel.Security");
        _objectManager = new CoreObjectManager(DatabaseServiceFactory.CreateFullModelManager(), new ObjectIdGenerator());
    }

    /// <summary>
    /// Does the engine's part: makes the notification system, mailing through the SMTP server at <paramref name="port"/>
    /// of the loopback address as <c>polynom</c> with <paramref name="password"/>, and notifies a user who asks for mail
    /// and toasts; returns the user as the owner of the notification.
    /// </summary>
    private UserNotificationOwner Notify(int port, string password)
    {
        var common = ModelObjectProxy.Create<ICommonModelRegistry>();
        // The proxied common registry is given only a members factory.
        ModelObjectProxy.Assign(common, nameof(ICommonModelRegistry.MembersFactory), new MembersFactory());
        var factory = new NotificationsModelFactory(new SubscriptionsManager());
        var registry = new NotificationsModelRegistry(_objectManager, factory, common);
        // The factory and the registry refer to each other: the factory is made first and receives
        // the registry once it exists.
        factory.Registry = registry;
        var notificationSystem = registry.NotificationSystem;
        // Both notification types are enabled for the whole system, and the user's options below
        // ask for the same two.
        notificationSystem.NotificationTypes = NotificationTypes.Email | NotificationTypes.Toast;
        var mail = registry.CreateMailNotificationSystem(notificationSystem);
        (mail.Host, mail.Port, mail.From, mail.Login, mail.Password) = ("127.0.0.1", port, "polynom@localhost", "polynom", password);
        // The mail system signs in by password without a protected connection.
        mail.AuthenticationMechanism = MailAuthenticationMechanism.PasswordWithoutProtected;
        registry.CreateToastNotificationSystem(notificationSystem);

        var user = ModelObjectProxy.Create<IUser>();
        user.Email = "administrator@localhost";
        // Options and their notification options are assigned as proxies so that the user's
        // notification types can be set.
        ModelObjectProxy.Assign(user, nameof(IUser.Options), ModelObjectProxy.Create<IUserOptions>());
        ModelObjectProxy.Assign(user.Options, nameof(IUserOptions.UserNotificationOptions), ModelObjectProxy.Create<IUserNotificationOptions>());
        user.Options.UserNotificationOptions.NotificationTypes = NotificationTypes.Email | NotificationTypes.Toast;
        var owner = new UserNotificationOwner(user, _objectManager, registry);
        // The message goes out through the toast publisher, and the test reads the toasts back
        // from the owner.
        notificationSystem.Notify(new NotificationMessage("Ticket 1", "The ticket was opened."), owner, new ToastMessagesPublisher(_objectManager, registry));
        return owner;
    }

    [Test]
    public void AMailArrivesAtTheSmtpServerAndAToastReachesItsOwner()
    {
        // The SMTP server listens on a random free loopback port and is disposed when the test
        // ends.
        using var server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();

        var owner = Notify(server.Configuration.Port, "polynom");

        // Mail is sent on another thread, so the test polls for up to ten seconds until exactly
        // one mail has arrived.
        Assert.IsTrue(SpinWait.SpinUntil(() => server.ReceivedEmailCount == 1, TimeSpan.FromSeconds(10)));
        var received = server.ReceivedEmail[0];
        Assert.AreEqual("administrator@localhost", received.ToAddresses.Single().Address);
        Assert.AreEqual("Ticket 1", received.Headers["Subject"]);
        var toast = owner.Toasts.Single();
        // The toast keeps the message's subject and body and is not pinned.
        Assert.AreEqual(("Ticket 1", "The ticket was opened.", false), (toast.Subject, toast.Body, toast.IsPinned));
    }

    [Test]
    public void AWrongSmtpPasswordIsRefusedAndTheLostMailRecordedWhileTheToastIsShown()
    {
        // An SMTP server that offers password sign-in and refuses every password.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            using var reader = new StreamReader(client.GetStream());
            using var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
            await writer.WriteLineAsync("220 localhost");
            while (await reader.ReadLineAsync() is { } line && !line.StartsWith("QUIT"))
                await writer.WriteLineAsync(line.StartsWith("EHLO") ? "250-localhost\r\n250 AUTH PLAIN" : line.StartsWith("AUTH") ? "535 5.7.8 Wrong password" : "250 OK");
            await writer.WriteLineAsync("221 Bye");
        });
        // The mail is sent on another thread: the log is written through a synchronized writer and read under its lock.
        var log = new StringWriter();
        var synchronizedLog = TextWriter.Synchronized(log);
        string Log() { lock (synchronizedLog) return log.ToString(); }
        var logListener = new TextWriterTraceListener(synchronizedLog);
        // The trace listener is global and is removed in finally, so later tests do not write into
        // this log.
        Trace.Listeners.Add(logListener);
        try
        {
            var owner = Notify(((IPEndPoint)listener.LocalEndpoint).Port, "wrong");

            // The toast is checked at once, before the test waits on the SMTP exchange.
            Assert.AreEqual("Ticket 1", owner.Toasts.Single().Subject);
            // The server task ends when its loop does, and the wait is bounded at ten seconds.
            Assert.IsTrue(server.Wait(TimeSpan.FromSeconds(10)));
            // The test waits until the body line is logged, then checks the lost-mail record and
            // the reason that carries the server's 535 reply.
            Assert.IsTrue(SpinWait.SpinUntil(() => Log().Contains("Mail notification system body"), TimeSpan.FromSeconds(10)));
            StringAssert.Contains("-LostEmailNotifications-: Mail notification system failed send email to user: administrator@localhost", Log());
            StringAssert.Contains("Mail notification system reason: 535: 5.7.8 Wrong password", Log());
        }
        finally
        {
            Trace.Listeners.Remove(logListener);
            // Stopping the listener frees the port even when no client connected.
            listener.Stop();
        }
    }

    [Test]
    public void APinnedToastRefusesDeletionUntilUnpinned()
    {
        // The in-memory toast data is created pinned, and the toast is given null for its other
        // two arguments.
        var data = _objectManager.Create<ToastMessageData>(CoreObjectStorageType.InMemory, new Dictionary<string, object> { ["IsPinned"] = true });
        var toast = new ToastMessage(data, null, null);

        // DeleteNotPinned throws for a pinned toast and leaves it alive.
        var exception = Assert.Throws<CannotDeletePinnedToastMessageException>(toast.DeleteNotPinned);
        Assert.AreEqual("Cannot delete pinned toast message", exception.Message);
        Assert.IsTrue(toast.IsAlive);

        toast.IsPinned = false;
        // Once the toast is unpinned, the same call deletes it.
        toast.DeleteNotPinned();
        Assert.IsFalse(toast.IsAlive);
    }

    [Test]
    public void TheMailPasswordIsStoredEncryptedAndReadDecrypted()
    {
        // The mail system data starts with no initial values and is wrapped with a null first
        // argument.
        var data = _objectManager.Create<MailNotificationSystemData>(CoreObjectStorageType.InMemory, null);
        var mail = new MailNotificationSystem(null, data);

        mail.Password = "s3cret";
        // The data object holds a text different from the one set, while the property reads back
        // the original.
        Assert.AreNotEqual("s3cret", data.Password);
        Assert.AreEqual("s3cret", mail.Password);

        // No password is kept as it is, not encrypted.
        mail.Password = "";
        Assert.AreEqual("", data.Password);
        Assert.AreEqual("", mail.Password);
    }
}
