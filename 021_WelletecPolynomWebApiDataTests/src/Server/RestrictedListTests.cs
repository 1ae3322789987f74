using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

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
        var id = new GetByIdRequest { ObjectId = list.ObjectId, TypeId = list.TypeId };
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = first });
        await lists.AddOwner(new AddOwnerRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Owner = second });
        await lists.Update(new UpdateRestrictedListRequest { ObjectId = list.ObjectId, TypeId = list.TypeId, Name = "Structural" });
        Assert.AreEqual("Structural", (await lists.GetById(id)).Name);
        CollectionAssert.AreEquivalent(new[] { first.ObjectId, second.ObjectId }, (await lists.GetOwners(id)).Select(t => t.ObjectId));

        await lists.Delete(new DeleteRequest { ObjectId = list.ObjectId, TypeId = list.TypeId });
        var gone = Assert.ThrowsAsync<HttpRequestException>(() => lists.GetById(id));
        Assert.AreEqual(HttpStatusCode.NotFound, gone.StatusCode);
    }
}
