/*
 * Tests viewpoints end to end. It creates a reference with a catalogue, group and element, then
 * takes the reference's viewpoint catalog and creates a viewpoint group in it through a raw POST.
 * It adds two viewpoints, resolves one of them through its default location, links it to the
 * element and reads the group's statistics. Client<T> resolves services from the shared test
 * client's container. PostAsync sends JSON through the named HttpClient given by
 * PolynomApiClientOptions.ClientName. Responses are read with PolynomJsonOptions, which supply
 * what System.Text.Json needs to build interface-typed results such as IViewpointGroup.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

/// <summary>
/// Viewpoints in a viewpoint group of a reference's viewpoint catalog; the viewpoint-group routes have no call in 010's client
/// and are called with plain HTTP and the bearer token of 010's signed-in client.
/// </summary>
[TestFixture]
public class ViewpointTests
{
    /// <summary>
    /// GetRequiredService throws if T is not registered in the test client's container.
    /// </summary>
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// The action name is appended to the viewpoint-group route; the body is serialized with the
    /// default web JSON settings, not PolynomJsonOptions.
    /// </summary>
    private static Task<HttpResponseMessage> PostAsync(string action, object body) =>
        Client<IHttpClientFactory>().CreateClient(Client<PolynomApiClientOptions>().ClientName).PostAsJsonAsync("api/v1/viewpoint-group/" + action, body);

    [Test]
    public async Task ViewpointsOfAGroupLinkedToAnElementTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Views" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Parts" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Shafts" });
        var shaft = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "Shaft" });

        // The viewpoint catalog is looked up from the reference; it is not created by this test.
        var viewpointCatalog = await Client<ViewpointCatalogApiClient>().GetByReference(IdentifierRequest.Create(reference));
        // The reference's viewpoint catalog is the parent of the new group.
        var created = await PostAsync("create", new CreateViewpointGroupRequest { ParentGroup = viewpointCatalog, Name = "Drawings" });
        // EnsureSuccessStatusCode throws on a failed create before any body is read.
        var drawings = await created.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<IViewpointGroup>(PolynomJsonOptions.Options);
        var viewpoints = Client<ViewpointApiClient>();
        var side = await viewpoints.Create(new CreateViewpointRequest { ParentGroup = drawings, Name = "Side view" });
        await viewpoints.Create(new CreateViewpointRequest { ParentGroup = drawings, Name = "Top view" });
        // AreEquivalent ignores the order in which the group returns its viewpoints.
        CollectionAssert.AreEquivalent(new[] { "Side view", "Top view" }, (await viewpoints.GetByGroup(IdentifierRequest.Create(drawings))).Select(t => t.Name));

        // The default location of the side view must resolve back to that same viewpoint.
        var location = await viewpoints.GetDefaultLocation(new GetDefaultLocation { ObjectId = side.ObjectId, TypeId = side.TypeId });
        Assert.AreEqual("Side view", (await viewpoints.GetByLocation(location!))!.Name);

        await viewpoints.LinkViewpointsToElement(new LinkViewpointsToElementRequest { Element = shaft, Viewpoints = [side] });
        // Only the linked side view is returned for the element; the top view stays unlinked.
        CollectionAssert.AreEqual(new[] { "Side view" }, (await viewpoints.GetByElement(new GetByIdRequest { ObjectId = shaft.ObjectId, TypeId = shaft.TypeId })).Select(t => t.Name));
        // The group's count includes both viewpoints, whether linked to an element or not.
        var statistics = await (await PostAsync("get-statistics", IdentifierRequest.Create(drawings))).Content.ReadFromJsonAsync<GroupStatistics>(PolynomJsonOptions.Options);
        Assert.AreEqual(2, statistics.ObjectsCount);

        // The response is not passed through EnsureSuccessStatusCode, so the 404 for a parent that
        // does not exist can be asserted directly.
        var missing = await PostAsync("create", new CreateViewpointGroupRequest { ParentGroup = new IdentifierRequest { ObjectId = 99999, TypeId = viewpointCatalog.TypeId }, Name = "Nowhere" });
        Assert.AreEqual(HttpStatusCode.NotFound, missing.StatusCode);
    }
}
