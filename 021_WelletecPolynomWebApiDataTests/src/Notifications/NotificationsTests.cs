using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.StorageService;
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Tests.Notifications;

[TestFixture]
public class NotificationsTests
{
    private CoreObjectManager _objectManager;

    [SetUp]
    public void OpenModel()
    {
        // The model of the stored classes of the loaded assemblies, 020's among them, as the host makes it when it opens a storage.
        System.Reflection.Assembly.Load("Welletec.Polynom.Wrapper.Notifications");
        _objectManager = new CoreObjectManager(DatabaseServiceFactory.CreateFullModelManager(), new ObjectIdGenerator());
    }

    [Test]
    public void APinnedToastRefusesDeletionUntilUnpinned()
    {
        var data = _objectManager.Create<ToastMessageData>(CoreObjectStorageType.InMemory, new Dictionary<string, object> { ["IsPinned"] = true });
        var toast = new ToastMessage(data, null, null);

        var exception = Assert.Throws<CannotDeletePinnedToastMessageException>(toast.DeleteNotPinned);
        Assert.AreEqual("Cannot delete pinned toast message", exception.Message);
        Assert.IsTrue(toast.IsAlive);

        toast.IsPinned = false;
        toast.DeleteNotPinned();
        Assert.IsFalse(toast.IsAlive);
    }

    [Test]
    public void TheMailPasswordIsStoredEncryptedAndReadDecrypted()
    {
        var data = _objectManager.Create<MailNotificationSystemData>(CoreObjectStorageType.InMemory, null);
        var mail = new MailNotificationSystem(null, data);

        mail.Password = "s3cret";
        Assert.AreNotEqual("s3cret", data.Password);
        Assert.AreEqual("s3cret", mail.Password);

        // No password is kept as it is, not encrypted.
        mail.Password = "";
        Assert.AreEqual("", data.Password);
        Assert.AreEqual("", mail.Password);
    }
}
