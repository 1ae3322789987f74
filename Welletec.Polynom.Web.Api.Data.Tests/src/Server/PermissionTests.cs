/*
 * Checks that a new permission gets one item per role and is not in the signed-in login's
 * permissions. Once its Administrators item is set true and it is renamed in the same update, it
 * is listed for that login under the new name.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class PermissionTests
{
    /// <summary>
    /// Resolves a typed client from TestServer's shared provider, so each call runs as the
    /// administrator it signed in.
    /// </summary>
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task PermissionGivenToTheAdministratorsIsListedByTheirLoginTest()
    {
        var permissions = Client<PermissionApiClient>();
        var permission = await permissions.Create();
        var id = new GetByIdRequest { ObjectId = permission.ObjectId, TypeId = permission.TypeId };
        var items = await permissions.GetItemsById(id);
        // Roles are matched by name in any order, one item per role; until something is granted,
        // the login's own list must lack the new permission.
        CollectionAssert.AreEquivalent((await Client<RoleApiClient>().GetAll()).Select(t => t.Name), items.Select(t => t.Role.Name));
        CollectionAssert.DoesNotContain((await permissions.GetByLogin()).Select(t => t.ObjectId).ToList(), permission.ObjectId);

        // Single throws unless exactly one item belongs to Administrators; that item's ObjectId
        // and TypeId name what the update sets.
        var administrators = items.Single(t => t.Role.Name == "Administrators");
        await permissions.Update(new UpdatePermissionRequest
        {
            ObjectId = permission.ObjectId, TypeId = permission.TypeId, Name = "Approve drawings",
            PermissionItems = new List<IPermissionItem> { new PermissionItem { ObjectId = administrators.ObjectId, TypeId = administrators.TypeId, Value = true } }
        });
        Assert.IsTrue((await permissions.GetItemsById(id)).Single(t => t.ObjectId == administrators.ObjectId).Value);
        CollectionAssert.Contains((await permissions.GetByLogin()).Select(t => t.Name).ToList(), "Approve drawings");
    }
}
