/*
 * Tests restricted lists through the administrator's clients on fresh catalogue elements. It
 * creates, renames, adds owners to, reads and deletes a list; sets an owner's item and a role item
 * and reads both back; and checks that a user made after a list gets options for it. The last test
 * signs a second user in and then signs the administrator in again.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class RestrictedListTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task CreateReadUpdateAndDeleteRestrictedListTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Materials" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Steels" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Carbon" });
        var elements = Client<ElementApiClient>();
        var first = await elements.Create(new CreateElementRequest { ParentGroup = group, Name = "S235" });
        var second = await elements.Create(new CreateElementRequest { ParentGroup = group, Name = "S355" });

        var lists = Client<RestrictedListApiClient>();
        var list = await lists.Create();
        // The list's key, reused by every read below.
        var id = new GetByIdRequest { ObjectId = list.ObjectId, TypeId = list.TypeId };
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = first });
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = second });
        // An owner that is not there is not added; the change runs in the background, so the call still succeeds.
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = new IdentifiableObject { ObjectId = int.MaxValue, TypeId = first.TypeId } });
        // Renaming goes through Update, with ObjectId and TypeId naming the list.
        await lists.Update(new UpdateRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Name = "Structural" });
        Assert.AreEqual("Structural", (await lists.GetById(id)).Name);
        // AreEquivalent ignores order; exactly the two real owners must come back, without the
        // int.MaxValue one.
        CollectionAssert.AreEquivalent(new[] { first.ObjectId, second.ObjectId }, (await lists.GetOwners(id)).Select(t => t.ObjectId));

        await lists.Delete(new DeleteRequest { ObjectId = list.ObjectId, TypeId = list.TypeId });
        // After deletion GetById throws HttpRequestException; ThrowsAsync returns it so its 404
        // status can be checked.
        var gone = Assert.ThrowsAsync<HttpRequestException>(() => lists.GetById(id));
        Assert.AreEqual(HttpStatusCode.NotFound, gone.StatusCode);
        // The owners' items for the list go with it.
        CollectionAssert.IsEmpty(await lists.GetByGroupPropertyOwner(new IdentifierRequest { ObjectId = first.ObjectId, TypeId = first.TypeId }));
    }

    [Test]
    public async Task OwnersItemAndRoleItemAreSetAndReadBackTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Fasteners" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Bolts" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Hexagon" });
        var bolt = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "M8x20" });
        var lists = Client<RestrictedListApiClient>();
        // Create takes no arguments; the name given afterwards by Update is the one the owner's
        // item reports.
        var list = await lists.Create();
        await lists.Update(new UpdateRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Name = "Preferred bolts" });
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = bolt });

        // Setting the item true for the bolt must leave exactly one item under the bolt's
        // identifier; Single fails on none or several.
        await lists.SetItem(new SetItemRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = bolt, Value = true });
        var item = (await lists.GetByGroupPropertyOwner(new IdentifierRequest { ObjectId = bolt.ObjectId, TypeId = bolt.TypeId })).Single();
        Assert.AreEqual("Preferred bolts", item.RestrictedList.Name);
        Assert.IsTrue(item.Value);

        // Whichever role item comes first is used. It is set through the list's and the role
        // item's identifiers and read back through the list and role item objects.
        var roleItem = (await lists.GetRoleItems(new IdentifierRequest { ObjectId = list.ObjectId, TypeId = list.TypeId })).First();
        await lists.UpdateRoleItem(new UpdateRoleRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, RoleItem = new IdentifierRequest { ObjectId = roleItem.ObjectId, TypeId = roleItem.TypeId }, Value = true });
        Assert.IsTrue((await lists.GetRoleItem(new GetRoleItemRestrictedListRequest { List = list, RoleItem = roleItem })).Value);
        // Only the first page, of up to 100 lists, is searched for this list's ObjectId.
        CollectionAssert.Contains((await lists.GetByUser(new GetByUserRestrictedListRequest { PageNumber = 1, PageSize = 100 })).Items.Select(t => t.ObjectId).ToList(), list.ObjectId);
    }

    [Test]
    public async Task UserMadeAfterAListHasItsEntryTest()
    {
        var lists = Client<RestrictedListApiClient>();
        var list = await lists.Create();
        // The list is made and named before the user exists, the order this test is about.
        await lists.Update(new UpdateRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Name = "Late list" });
        await Client<UserApiClient>().Create(new CreateUserRequest { Login = "Newbie", Password = "secret" });

        // await using disposes the new user's client provider at the end of the block.
        await using (var newbie = await TestServer.SignInAsync("Newbie", "secret"))
        {
            var options = newbie.GetRequiredService<UserOptionsApiClient>();
            // The new user's options name the list and come back disabled.
            var read = await options.GetUserOptionsForRestrictedList(new IdentifierRequest { ObjectId = list.ObjectId, TypeId = list.TypeId });
            Assert.AreEqual("Late list", read.RestrictedList!.Name);
            Assert.IsFalse(read.IsEnabled);
        }

        // What "the current user can" do is read for the one who signed in last: the administrator, for the other tests.
        await (await TestServer.SignInAsync("Administrator", "polynom")).DisposeAsync();
    }
}
