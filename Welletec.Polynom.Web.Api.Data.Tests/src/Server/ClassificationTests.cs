/*
 * Drives element classification through the HTTP clients of the shared test server. A reference
 * gets a catalog, nested groups and elements, which are read by id, by group and by default
 * location, then renamed and deleted. A file's bytes make a round trip through upload and
 * download, and an element without a parent group is refused.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class ClassificationTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// Builds the id request that GetByGroup and GetById take from any object the server returned,
    /// copying its ObjectId and TypeId.
    /// </summary>
    private static GetByIdRequest Id(IIdentifiableObject item) => new() { ObjectId = item.ObjectId, TypeId = item.TypeId };

    [Test]
    public async Task CreateReadAndDeleteElementTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Fasteners" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Bolts" });
        var groups = Client<ElementGroupApiClient>();
        var group = await groups.Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Hex" });
        var subgroup = await groups.Create(new CreateElementGroupRequest { ParentGroup = group, Name = "M10" });
        CollectionAssert.AreEqual(new[] { "M10" }, (await groups.GetByGroup(Id(group))).Select(t => t.Name));

        var elements = Client<ElementApiClient>();
        var element = await elements.Create(new CreateElementRequest { ParentGroup = subgroup, Name = "M10x40" });
        var other = await elements.Create(new CreateElementRequest { ParentGroup = subgroup, Name = "M10x50" });
        Assert.AreEqual("M10x40", (await elements.GetById(Id(element))).Name);
        // The default location is a path the server builds for the element; resolving it back must
        // give the same object. The next assertion checks the same round trip for a group.
        var location = await elements.GetDefaultLocation(new GetDefaultLocation { ObjectId = element.ObjectId, TypeId = element.TypeId });
        Assert.AreEqual(element.ObjectId, (await elements.GetByLocation(location)).ObjectId);
        Assert.AreEqual("Hex", (await groups.GetByLocation(await groups.GetDefaultLocation(new GetDefaultLocation { ObjectId = group.ObjectId, TypeId = group.TypeId }))).Name);

        await elements.Update(new UpdateElementRequest { ObjectId = element.ObjectId, TypeId = element.TypeId, Name = "M10x45" });
        // Compared without order, since listing order is not what is tested. After the rename the
        // group holds the new name beside the untouched sibling.
        CollectionAssert.AreEquivalent(new[] { "M10x45", "M10x50" }, (await elements.GetByGroup(Id(subgroup))).Select(t => t.Name));

        await elements.Delete(new DeleteElementRequest { ObjectId = other.ObjectId, TypeId = other.TypeId });
        CollectionAssert.AreEqual(new[] { "M10x45" }, (await elements.GetByGroup(Id(subgroup))).Select(t => t.Name));
        // Reading a deleted element by id surfaces as an HttpRequestException carrying 404, not as
        // a null result.
        var gone = Assert.ThrowsAsync<HttpRequestException>(() => elements.GetById(Id(other)));
        Assert.AreEqual(HttpStatusCode.NotFound, gone.StatusCode);
    }

    [Test]
    public async Task UploadedFileDownloadsTheSameBytesTest()
    {
        var files = Client<FileApiClient>();
        // Covers both ends of the byte range, 0 and 255, so a download that altered them would
        // fail the comparison.
        var bytes = new byte[] { 0, 1, 2, 250, 255 };
        // Upload returns the name the server keeps the file under, and that name is what Download
        // is given back.
        var name = await files.Upload(bytes);
        await using var downloaded = await files.Download(new DownloadFileRequest { FileName = name });
        using var content = new MemoryStream();
        await downloaded.CopyToAsync(content);
        CollectionAssert.AreEqual(bytes, content.ToArray());
    }

    [Test]
    public void ElementWithoutParentGroupIsRefusedByItsValidatorTest()
    {
        var refused = Assert.ThrowsAsync<HttpRequestException>(() =>
            Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = IdentifiableObject.DefaultObject, Name = "Orphan" }));
        Assert.AreEqual(HttpStatusCode.BadRequest, refused.StatusCode);
    }
}
