/*
 * Creates a reference, catalogue, group and element, records the element as a recent item and
 * checks it comes back at the head of the administrator's recent items.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class RecentItemTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task OpenedElementIsTheFirstRecentItemTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Recent" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Pins" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Cotter" });
        var element = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "2x20" });

        var recent = Client<RecentItemApiClient>();
        // The element is recorded by its ObjectId and TypeId; index 0 of Get must be it, which
        // requires the latest item to come first.
        await recent.Create(new GetByIdRequest { ObjectId = element.ObjectId, TypeId = element.TypeId });
        Assert.AreEqual("2x20", (await recent.Get())[0].Name);
    }
}
