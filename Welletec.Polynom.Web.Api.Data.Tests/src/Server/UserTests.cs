/*
 * Tests users, roles, catalog and group rights, file access and user paging against the shared
 * server. Most calls go through the administrator's clients from TestServer, while sessions for
 * created users come from TestServer.SignInAsync or from a raw login token. The server keeps its
 * data for the whole run, so each test creates its own users, references and catalogs under
 * distinct names. Tests that sign in another user finish with a fresh administrator sign-in, so
 * later tests again act with the administrator's rights.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class UserTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task CreatedUserWithARoleSignsInAndKeepsItsOptionsTest()
    {
        var users = Client<UserApiClient>();
        // Single throws unless exactly one role named "Users" exists, so the tests depend on that
        // one role being shipped.
        var role = (await Client<RoleApiClient>().GetAll()).Single(t => t.Name == "Users");
        var user = await users.Create(new CreateUserRequest { Login = "Designer", Password = "secret" });
        await users.AddRole(new AddRoleRequest { Identifier = user, RoleIdentifier = role });
        // Reading the user back by id shows that the role was stored, not only accepted.
        CollectionAssert.AreEqual(new[] { "Users" }, (await users.GetById(new GetByIdRequest { ObjectId = user.ObjectId, TypeId = user.TypeId })).Roles.Select(t => t.Name));
        // The default request lists users, and the new login must be among them.
        CollectionAssert.Contains((await users.GetAll(new AllUsersRequest())).Items.Select(t => t.Login).ToList(), "Designer");

        // The first session is disposed right after the update, so the check below reads the
        // option through a new session and proves it was stored on the server.
        await using (var designer = await TestServer.SignInAsync("Designer", "secret"))
        {
            await designer.GetRequiredService<UserOptionsApiClient>().Update(new UpdateUserOptionsRequest { ViewApplicableOnly = true });
        }

        await using var again = await TestServer.SignInAsync("Designer", "secret");
        Assert.IsTrue((await again.GetRequiredService<UserOptionsApiClient>().Get()).ViewApplicableOnly);
        // What "the current user can" do is read for the one who signed in last: the administrator, for the other tests.
        await (await TestServer.SignInAsync("Administrator", "polynom")).DisposeAsync();
    }

    [Test]
    public async Task CatalogRightIsSetByTheAdministratorAndRefusedToAnotherUserTest()
    {
        // A new reference and catalog start without any rights, so the single right checked below
        // can only be the one added here.
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Secured" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Secured" });
        var role = (await Client<RoleApiClient>().GetAll()).Single(t => t.Name == "Users");
        await Client<SecurityApiClient>().AddRightCatalog(new AddRightRequest { StructureItem = catalog, AccessSubject = role });
        // The settings are built once and sent twice: by the viewer, who is refused, and then by
        // the administrator.
        var settings = new CatalogRightSettingsRequest { CatalogIdentifier = catalog, Right = new StructureRight { Subject = role, Read = true } };
        // The viewer is given no role, which makes the update a request from a user without that
        // right.
        await Client<UserApiClient>().Create(new CreateUserRequest { Login = "Viewer", Password = "secret" });

        await using (var viewer = await TestServer.SignInAsync("Viewer", "secret"))
        {
            var refused = Assert.ThrowsAsync<HttpRequestException>(() => viewer.GetRequiredService<SecurityApiClient>().UpdateCatalogRightSettings(settings));
            // The refusal comes back as 403, and the client raises it as an HttpRequestException
            // with that status.
            Assert.AreEqual(HttpStatusCode.Forbidden, refused.StatusCode);
        }

        // Signing the administrator in again after the viewer's session puts the administrator
        // back as the last one signed in.
        await using var administrator = await TestServer.SignInAsync("Administrator", "polynom");
        var security = administrator.GetRequiredService<SecurityApiClient>();
        await security.UpdateCatalogRightSettings(settings);
        // Single needs exactly one right on the catalog: the one added for the Users role, now
        // with Read set.
        var right = (await security.GetCatalogRights(new GetByIdRequest { ObjectId = catalog.ObjectId, TypeId = catalog.TypeId })).Single();
        Assert.AreEqual("Users", right.Subject.Name);
        Assert.IsTrue(right.Read);
    }

    [Test]
    public async Task GroupRightsFollowTheCatalogsRightAfterTheyWereReadTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Inherited" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Inherited" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Inherited" });
        var security = Client<SecurityApiClient>();
        var groupId = new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId };
        // A group just made under a catalog without rights reads as having none.
        CollectionAssert.IsEmpty((await security.GetGroupRights(groupId)).Rights);

        var role = (await Client<RoleApiClient>().GetAll()).Single(t => t.Name == "Users");
        await security.AddRightCatalog(new AddRightRequest { StructureItem = catalog, AccessSubject = role });
        // After the catalog gets a right, reading the same group again lists the role from the
        // catalog.
        CollectionAssert.AreEqual(new[] { "Users" }, (await security.GetGroupRights(groupId)).Rights.Select(t => t.Subject.Name));
    }

    /// <summary>
    /// A stored file of an element, under /static-files, passes its check only for a user whose own role may read the
    /// element's group; no file is stored under the name asked for, so one who passes gets 404.
    /// </summary>
    [Test]
    public async Task FileOfAnElementPassesTheCheckOnlyForAUserWhoseRoleMayReadItsGroupTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Drawings" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Drawings" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Flanges" });
        var element = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "DN50" });
        var role = (await Client<RoleApiClient>().GetAll()).Single(t => t.Name == "Users");
        var security = Client<SecurityApiClient>();
        await security.AddRightCatalog(new AddRightRequest { StructureItem = catalog, AccessSubject = role });
        await security.UpdateCatalogRightSettings(new CatalogRightSettingsRequest { CatalogIdentifier = catalog, Right = new StructureRight { Subject = role, Read = true } });
        // The result is discarded; the group's rights are only read once before any file request.
        await security.GetGroupRights(new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId });
        var users = Client<UserApiClient>();
        // Only this user gets the Users role, while the next one has none, which is the single
        // difference between the two file requests.
        await users.AddRole(new AddRoleRequest { Identifier = await users.Create(new CreateUserRequest { Login = "Draughtsman", Password = "secret" }), RoleIdentifier = role });
        await users.Create(new CreateUserRequest { Login = "Outsider", Password = "secret" });

        // Signs in through a bare LoginApiClient and sends the bearer token on a plain HttpClient,
        // so the request goes straight to the file route.
        async Task<HttpStatusCode> FileAsync(string login)
        {
            var token = await new LoginApiClient(new HttpClient { BaseAddress = TestServer.Url })
                .SignIn(new SignInRequest { Login = login, Password = "secret", StorageId = TestServer.StorageId });
            using var http = new HttpClient { BaseAddress = TestServer.Url };
            http.DefaultRequestHeaders.Authorization = new("Bearer", token.Access_token);
            // The file name is built from the element's ObjectId and its TypeId as an integer,
            // which is how the check finds the element and its group.
            return (await http.GetAsync($"/static-files/drawing.1.0.{element.ObjectId}.{(int)element.TypeId}.prop")).StatusCode;
        }

        // 404 means the check passed and only the file is missing, while 401 means the check
        // refused the user.
        Assert.AreEqual(HttpStatusCode.NotFound, await FileAsync("Draughtsman"));
        Assert.AreEqual(HttpStatusCode.Unauthorized, await FileAsync("Outsider"));
        // The raw logins above bypass TestServer, so a fresh administrator sign-in is disposed at
        // once to make the administrator the last one signed in again.
        await (await TestServer.SignInAsync("Administrator", "polynom")).DisposeAsync();
    }

    [Test]
    public void UserWithAnEmptyLoginIsRefusedTest()
    {
        // An empty login is rejected with 400 before any user is stored.
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => Client<UserApiClient>().Create(new CreateUserRequest { Login = "", Password = "secret" }));
        Assert.AreEqual(HttpStatusCode.BadRequest, refused.StatusCode);
    }

    [Test]
    public async Task FilteredUsersAreCountedWithoutTheOthersTest()
    {
        var users = Client<UserApiClient>();
        // Eight hex characters of a new Guid keep this login unique when the test runs again on
        // the same storage; this user must not be counted.
        await users.Create(new CreateUserRequest { Login = "Counted" + Guid.NewGuid().ToString("N")[..8], Password = "secret" });

        var page = await users.GetAll(new AllUsersRequest { FilterString = "Administrator", PageNumber = 1, PageSize = 10 });
        // TotalCount counts only the users that match the filter, so of all the users only the
        // administrator is counted.
        Assert.AreEqual(1, page.TotalCount);
    }

    [Test]
    public async Task UsersReadUnpagedHaveNoNextPageTest()
    {
        // With page number 0 the list comes back unpaged: all users in one page despite a page
        // size of 1, so the count equals TotalCount and there is no next page.
        var page = await Client<UserApiClient>().GetAll(new AllUsersRequest { PageNumber = 0, PageSize = 1 });
        Assert.AreEqual(page.TotalCount, page.Items.Count);
        Assert.IsFalse(page.HasNextPage);
    }
}
