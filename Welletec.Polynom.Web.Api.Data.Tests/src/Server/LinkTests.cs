/*
 * Walks one link between two elements through its whole life. It makes a catalog with a bolt group
 * and a nut group, one element in each, and a link definition group holding a definition with
 * named source and destination ends. It then creates, reads and deletes the link from the bolt's
 * side.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class LinkTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task ElementsAreLinkedReadAndUnlinkedTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Assemblies" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Joints" });
        var bolts = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Bolts" });
        var nuts = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Nuts" });
        var bolt = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = bolts, Name = "M12 bolt" });
        var nut = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = nuts, Name = "M12 nut" });

        var definitions = Client<LinkDefinitionApiClient>();
        // The parent carries only the link definition catalog type and no ObjectId, so the new
        // group is placed by type alone.
        var group = await definitions.CreateLinkDefGroup(new CreateLinkDefGroupRequest
            { Name = "Fastening", ParentLinkDefGroup = new IdentifiableObject { TypeId = IdentifiableObjectType.LinkDefCatalog } });
        var definition = await definitions.CreateLinkDefinition(new CreateLinkDefinitionRequest { SourceName = "Bolt", DestinationName = "Nut", ParentLinkDefGroup = group });
        // The destination end is passed with the bolt, so the nut is linked at the bolt's Nut end.
        // The same end is needed again to read and to delete the link.
        var nutEnd = definition.Destination!;

        var instances = Client<LinkInstanceApiClient>();
        await instances.CreateLinkElements(new LinkElementsRequest { LinkDefinitionEnd = nutEnd, Element = bolt, ElementToLinks = [nut] });
        var links = Client<LinkApiClient>();
        var link = (await links.GetByElement(new IdentifierRequest { ObjectId = bolt.ObjectId, TypeId = bolt.TypeId }))!.Single();
        // The link read from the bolt carries the end's name, Nut, not the linked element's name.
        Assert.AreEqual("Nut", link.Name);
        CollectionAssert.AreEqual(new[] { "M12 nut" }, (await links.GetLinkedElements(new LinkedElementsRequest { Element = bolt, LinkDefinitionEnd = nutEnd }))!.Select(linked => linked.Name));

        // Deleting takes the same end, element and targets as creating. Afterwards the bolt has no
        // links left.
        await instances.DeleteLinks(new DeleteLinksRequest { LinkDefinitionEnd = nutEnd, Element = bolt, ElementToLinks = [nut] });
        CollectionAssert.IsEmpty(await links.GetByElement(new IdentifierRequest { ObjectId = bolt.ObjectId, TypeId = bolt.TypeId }));
    }
}
