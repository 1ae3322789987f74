/*
 * Tests DataVault over an in-memory driver. Store builds a one-class runtime model keyed on OID,
 * bulk-copies rows straight into its table and returns a vault over it. The tests then fetch
 * objects by identifier, fetch all instances of a class or interface, add objects with
 * CreateOrUpdateDataObject and remove them. The last test uses the full model of the stored
 * classes instead of a hand-built one.
 */
using System.Data;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.DataLayer;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.StorageService;
using Welletec.Polynom.Wrapper.Notifications;

namespace Welletec.Polynom.Web.Api.Data.Tests.DataLayer;

[TestFixture]
public class DataVaultTests
{
    /// <summary>
    /// Both fields are set anew by each Store call and read by the tests afterwards, so a test must
    /// call Store before using them.
    /// </summary>
    private RunTimePrimitiveAttribute _name;
    private RunTimeClass _part;

    /// <summary> A vault over a table of parts holding the rows 1 to <paramref name="count"/>, even ids permanent. </summary>
    private DataVault Store(int count)
    {
        // OID appears only in the primary index and not in AllMembers, so Name is the class's only
        // member attribute.
        var oid = new RunTimePrimitiveAttribute { Name = "Oid", PersistentName = "OID", DataType = RunTimePrimitiveDataType.Integer, IsPersistent = true };
        _name = new RunTimePrimitiveAttribute { Name = "Name", PersistentName = "NAME", DataType = RunTimePrimitiveDataType.StringUNICODE, PersistentDataSize = 100, IsPersistent = true };
        _part = new RunTimeClass
        {
            Name = "Part", PersistentName = "PART", IsPersistent = true, AllMembers = [_name],
            ShortClassId = RunTimeModelManagerFactory.EnsureTypeId("DataVaultTests.Part"),
            Indexes = [new RunTimeIndex { IsPrimary = true, IsUnique = true, Members = [oid] }]
        };
        _part.Implementors = [_part];
        // A new GUID per call gives each Store its own model. The model's hash and the driver's
        // vault key later pick the database cache entry.
        var model = RunTimeModelManagerFactory.Create(Guid.NewGuid(), [new RunTimeModel { Classes = [_part] }]);
        var driver = new InMemoryDriver("InMemory", "localhost", 0, "Parts", "dbo");
        var vault = new DataVault(driver, model);

        var rows = new DataTable();
        rows.Columns.Add("OID", typeof(int));
        rows.Columns.Add("ISPERMANENT", typeof(bool));
        rows.Columns.Add("NAME", typeof(string));
        // Rows run from 1 to count, and an even id marks a row permanent: with count 4, rows 2 and
        // 4 have ISPERMANENT true.
        for (var id = 1; id <= count; id++)
            rows.Rows.Add(id, id % 2 == 0, $"Part {id}");
        // The PART table is found in the database cache by the driver's vault key and the model
        // hash, after the vault over the same driver and model has been made.
        DatabaseFactory.DatabaseCache.Get(new(driver.VaultKey, model.Hash)).Schema.TryGetTable("PART", out var table);
        // Rows are bulk-copied through the driver's read-committed scope without going through the
        // vault, so the vault must read them from the table.
        table.CreateBulkCopyQuery().Execute(driver.EnsureReadonlyTransactionScope(IsolationLevel.ReadCommitted), rows.CreateDataReader(), CommandBehavior.Default);
        return vault;
    }

    // Below DataVault.MaxDirectFetchIdentifierCount the ids go into an IN list, from it on into a joined virtual table.
    [TestCase(3)]
    [TestCase(DataVault.MaxDirectFetchIdentifierCount)]
    public void ObjectsStoredInATableComeBackById(int count)
    {
        // One extra row is stored so that stored ids are left out of the request. With count 3,
        // ids 1 to 4 are stored.
        using var vault = Store(count + 1);

        // Asks for every stored object but the last, and for one that is not stored.
        var ids = Enumerable.Range(1, count - 1).Append(count + 5).Select(id => CoreObjectIdentifier.Create(_part.ShortClassId, id)).ToList();
        // With count 3 the request holds ids 1, 2 and 8: count entries in all. So the second case
        // sends exactly DataVault.MaxDirectFetchIdentifierCount identifiers.
        var objects = vault.FetchObjectsByIdentifiers(ids, DataObjectLoadType.Object);

        // The unstored id is simply absent from the result, so count - 1 objects come back, 2 for
        // count 3.
        Assert.AreEqual(count - 1, objects.Count);
        // ids[1] is id 2, an even id, so its row was stored as permanent.
        var second = objects[ids[1]];
        Assert.AreEqual("Part 2", second.GetValue(_name));
        Assert.IsTrue(second.IsPermanent);
        // Id count is stored but was not requested, so it must not appear.
        Assert.IsFalse(objects.ContainsKey(CoreObjectIdentifier.Create(_part.ShortClassId, count)));
    }

    [Test]
    public void AnObjectAddedAfterItsInterfacesInstancesWereReadIsReadWithThem()
    {
        using var vault = Store(2);
        var named = new RunTimeInterface { Name = "Named", Implementors = [_part] };
        // The interface names the part class as its implementor, and the class is linked back to
        // it after the vault exists.
        _part.AllSuperInterfaces = [named];
        IEnumerable<object> Names() => vault.FetchAllInstances(named, DataObjectLoadType.Object).Select(t => t.GetValue(_name));
        // This first read of the interface's instances happens before part 3 exists.
        CollectionAssert.AreEquivalent(new[] { "Part 1", "Part 2" }, Names());

        var rows = new DataTable();
        rows.Columns.Add("OID", typeof(int));
        rows.Columns.Add("ISPERMANENT", typeof(bool));
        rows.Columns.Add("NAME", typeof(string));
        rows.Rows.Add(3, false, "Part 3");
        using var added = rows.CreateDataReader();
        added.Read();
        // The reader is positioned on its single row before the call, and the id is passed apart
        // from the row's OID column.
        vault.CreateOrUpdateDataObject(_part, 3, added, DataObjectLoadType.Object);
        // Part 3 must show up in the next read of the interface's instances, even though they were
        // already read before it was added.
        CollectionAssert.AreEquivalent(new[] { "Part 1", "Part 2", "Part 3" }, Names());
    }

    [Test]
    public void TheStoragesObjectsAreLoadedAndAnAddedOneIsReadWithThemUntilRemoved()
    {
        // The stand-in's storage, its schema built from the runtime model of the stored classes, 020's toast messages among them.
        var driver = DriverFactory.Create("InMemory", "Polynom", 0, "Polynom", false, "Administrator", "polynom", "dbo");
        // The full model manager supplies the toast message class, whose table the schema lookup
        // below finds by persistent name.
        var model = DatabaseServiceFactory.CreateFullModelManager();
        using var vault = new DataVault(driver, model);
        var toasts = ToastMessageData.RunTimeClass();
        var rows = new DataTable();
        // The column names follow the toast table's persistent names. Owner and publisher each
        // appear as an OID and CID pair.
        foreach (var column in new[] { "OID", "ISPERMANENT", "Subject", "Body", "DateOfCreation", "IsPinned", "OWNER_OID", "OWNER_CID", "PUBLISHER_OID", "PUBLISHER_CID" })
            rows.Columns.Add(column);
        rows.Rows.Add(1, true, "Ticket 1", "was opened", DateTime.Now, false, 0, 0, 0, 0);
        DatabaseFactory.DatabaseCache.Get(new(driver.VaultKey, model.Hash)).Schema.TryGetTable(toasts.PersistentName, out var table);
        table.CreateBulkCopyQuery().Execute(driver.EnsureReadonlyTransactionScope(IsolationLevel.ReadCommitted), rows.CreateDataReader(), CommandBehavior.Default);
        IEnumerable<object> Subjects() => vault.FetchAllInstances(toasts, DataObjectLoadType.Object).Select(t => t.GetValue(ToastMessageData.AttributeSubject));

        CollectionAssert.AreEqual(new[] { "Ticket 1" }, Subjects());
        // After a full read of the class, the vault reports that it holds all instances.
        Assert.IsTrue(vault.HasAllInstances);

        // The one-row table is reused: overwriting its ItemArray gives the reader a row for ticket
        // 2 without copying it into the storage.
        rows.Rows[0].ItemArray = [2, false, "Ticket 2", "was closed", DateTime.Now, true, 0, 0, 0, 0];
        using var added = rows.CreateDataReader();
        added.Read();
        // Ticket 2 exists only through this call, yet the next read of all instances lists it
        // beside ticket 1.
        vault.CreateOrUpdateDataObject(toasts, 2, added, DataObjectLoadType.Object);
        CollectionAssert.AreEquivalent(new[] { "Ticket 1", "Ticket 2" }, Subjects());
        // Fetching by identifier returns the added object with the body taken from its row.
        Assert.AreEqual("was closed", vault.FetchObjectsByIdentifiers([CoreObjectIdentifier.Create(toasts.ShortClassId, 2)], DataObjectLoadType.Object).Single().Value.GetValue(ToastMessageData.AttributeBody));

        // A removed object leaves the list of all instances kept for its class.
        vault.RemoveDataObject(CoreObjectIdentifier.Create(toasts.ShortClassId, 1));
        CollectionAssert.AreEqual(new[] { "Ticket 2" }, Subjects());
    }
}
