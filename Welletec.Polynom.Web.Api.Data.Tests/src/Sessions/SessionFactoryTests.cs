using Welletec.Polynom.Api;
using Welletec.Polynom.Tools.User;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Tests.Sessions;

[TestFixture]
public class SessionFactoryTests
{
    /// <summary>
    /// A session of the shipped user, with the password given, on the storage the server ships in Welletec.Polynom.Kernel.json.
    /// </summary>
    private static ISession Open(string password)
    {
        return SessionFactory.Create(new UserAccount { UserName = "Administrator", Password = password },
            SessionFactory.GetSessionDefinitions(ServiceConnectionFactory.Create()).Single(t => t.DisplayName == "Polynom"),
            SessionOptions.None, ClientType.Client, false, SessionFactory.GetClientConnectionInfo());
    }

    [Test]
    public void OpenSessionTest()
    {
        Assert.Throws<UnauthorizedAccessException>(() => Open("wrong"));

        using var session = Open("polynom");
        Assert.AreEqual("Polynom", session.SessionDefinition.DisplayName);

        var concept = session.Objects.CreateConcept("Bolts", "B1");
        var read = session.Objects.Get<IConcept>(concept.Id);
        Assert.IsNotNull(read);
        Assert.AreEqual("Bolts", read.Name);
        Assert.AreEqual("B1", read.Code);
    }

    /// <summary>
    /// A rolled-back transaction leaves no object made in it, also where a transaction nested in it was committed (as 001
    /// makes an element), and sets back what was changed in it; the event log is kept outside the transactions, so the
    /// session's records begun in a rolled-back one stay.
    /// </summary>
    [Test]
    public void RolledBackTransactionLeavesNoObjectMadeInItTest()
    {
        using var session = Open("polynom");
        var sessionGroups = session.Objects.EventLogRoot.SessionRecordsGroups.Count;
        var first = session.Objects.StartTransaction();
        session.Objects.CreateReference("Rolled back first");
        first.Rollback();
        Assert.AreEqual(sessionGroups + 1, session.Objects.EventLogRoot.SessionRecordsGroups.Count);

        var reference = session.Objects.CreateReference("Rolled back");

        var transaction = session.Objects.StartTransaction();
        reference.Name = "Renamed";
        var nested = session.Objects.StartTransaction();
        var group = reference.CreateCatalog("Rolled back").CreateGroup("Rolled back");
        var element = group.CreateElement("Rolled back");
        nested.Commit();
        transaction.Rollback();

        Assert.IsNull(session.Objects.Get<IElement>(element.Id));
        Assert.IsNull(session.Objects.Get<IGroup>(group.Id));
        Assert.AreEqual("Rolled back", reference.Name);
    }
}
