using Welletec.Polynom.Api;
using Welletec.Polynom.Tools.User;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Tests.Sessions;

[TestFixture]
public class SessionFactoryTests
{
    [Test]
    public void OpenSessionTest()
    {
        // The storage and the user are the ones the server ships in Welletec.Polynom.Kernel.json.
        var definition = SessionFactory.GetSessionDefinitions(ServiceConnectionFactory.Create()).Single(t => t.DisplayName == "Polynom");

        Assert.Throws<UnauthorizedAccessException>(() => SessionFactory.Create(new UserAccount { UserName = "Administrator", Password = "wrong" },
            definition, SessionOptions.None, ClientType.Client, false, SessionFactory.GetClientConnectionInfo()));

        using var session = SessionFactory.Create(new UserAccount { UserName = "Administrator", Password = "polynom" },
            definition, SessionOptions.None, ClientType.Client, false, SessionFactory.GetClientConnectionInfo());
        Assert.AreEqual("Polynom", session.SessionDefinition.DisplayName);

        var concept = session.Objects.CreateConcept("Bolts", "B1");
        var read = session.Objects.Get<IConcept>(concept.Id);
        Assert.IsNotNull(read);
        Assert.AreEqual("Bolts", read.Name);
        Assert.AreEqual("B1", read.Code);
    }
}
