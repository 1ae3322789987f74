/*
 * Exercises documents through the HTTP clients. A reference's document catalog is fetched and
 * renamed, groups and documents are made, read by default location and by group, renamed and
 * deleted. A document is then linked to and unlinked from elements made in an element catalog of
 * the same reference. The link calls return the document's owners after the change, which the
 * tests compare by name. A missing parent group is refused as a bad request.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class DocumentTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task CreateReadLinkAndDeleteDocumentsTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Pumps" });
        var catalogs = Client<DocumentCatalogApiClient>();
        // The catalog is not created here: GetByReference must return one the new reference
        // already has, which the test then renames.
        var catalog = await catalogs.GetByReference(IdentifierRequest.Create(reference));
        await catalogs.Update(new UpdateDocumentCatalogRequest { ObjectId = catalog.ObjectId, TypeId = catalog.TypeId, Name = "Pump documents" });
        var group = await Client<DocumentGroupApiClient>().Create(new CreateDocumentGroupRequest { ParentGroup = catalog, Name = "Drawings" });

        var documents = Client<DocumentApiClient>();
        var drawing = await documents.Create(new CreateDocumentRequest { ParentGroup = group, Name = "Housing" });
        var other = await documents.Create(new CreateDocumentRequest { ParentGroup = group, Name = "Impeller" });
        var location = await documents.GetDefaultLocation(new GetDefaultLocation { ObjectId = drawing.ObjectId, TypeId = drawing.TypeId });
        Assert.AreEqual("Housing", (await documents.GetByLocation(location)).Name);
        await documents.Update(new UpdateDocumentRequest { ObjectId = drawing.ObjectId, TypeId = drawing.TypeId, Name = "Housing B" });
        // Compared without order; after the rename the group holds the new name beside the
        // untouched second document.
        CollectionAssert.AreEquivalent(new[] { "Housing B", "Impeller" }, (await documents.GetByDocumentGroup(IdentifierRequest.Create(group))).Select(t => t.Name));

        var elementCatalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Parts" });
        var elementGroup = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = elementCatalog, Name = "Centrifugal" });
        var pump = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = elementGroup, Name = "P-100" });
        // LinkDocumentOwners answers with the document's owners after linking, so the one new
        // element is the whole list.
        var usages = await documents.LinkDocumentOwners(new LinkDocumentOwnersRequest { Document = drawing, DocumentOwners = [pump] });
        CollectionAssert.AreEqual(new[] { "P-100" }, usages.Select(t => t.Name));
        // The link is read back from the element's side twice: as documents, and as owned-document
        // entries whose Document carries the name.
        CollectionAssert.AreEqual(new[] { "Housing B" }, (await documents.GetByElement(IdentifierRequest.Create(pump))).Select(t => t.Name));
        CollectionAssert.AreEqual(new[] { "Housing B" }, (await Client<OwnedDocumentApiClient>().GetByElement(IdentifierRequest.Create(pump))).Select(t => t.Document.Name));

        // Deleting the sibling must leave the renamed document as the group's only member.
        await documents.Delete(new DeleteRequest { ObjectId = other.ObjectId, TypeId = other.TypeId });
        CollectionAssert.AreEqual(new[] { "Housing B" }, (await documents.GetByDocumentGroup(IdentifierRequest.Create(group))).Select(t => t.Name));
        // Reading a deleted document by id surfaces as an HttpRequestException with 404.
        var gone = Assert.ThrowsAsync<HttpRequestException>(() => documents.GetById(new GetByIdRequest { ObjectId = other.ObjectId, TypeId = other.TypeId }));
        Assert.AreEqual(HttpStatusCode.NotFound, gone.StatusCode);
    }

    [Test]
    public async Task UnlinkingWhatIsNotLinkedLeavesTheLinksTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Valves" });
        var catalog = await Client<DocumentCatalogApiClient>().GetByReference(IdentifierRequest.Create(reference));
        var group = await Client<DocumentGroupApiClient>().Create(new CreateDocumentGroupRequest { ParentGroup = catalog, Name = "Manuals" });
        var manual = await Client<DocumentApiClient>().Create(new CreateDocumentRequest { ParentGroup = group, Name = "Manual" });
        var elementCatalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Parts" });
        var elementGroup = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = elementCatalog, Name = "Ball" });
        var linked = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = elementGroup, Name = "V-1" });
        var unlinked = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = elementGroup, Name = "V-2" });

        var documents = Client<DocumentApiClient>();
        await documents.LinkDocumentOwners(new LinkDocumentOwnersRequest { Document = manual, DocumentOwners = [linked] });
        // Unlinking an element that was never linked raises no error. The returned owners still
        // list only the linked element, so existing links stay as they are.
        var usages = await documents.UnlinkDocumentOwners(new UnlinkDocumentOwnersRequest { Document = manual, DocumentOwners = [unlinked] });
        CollectionAssert.AreEqual(new[] { "V-1" }, usages.Select(t => t.Name));
    }

    [Test]
    public void DocumentWithoutParentGroupIsRefusedByItsValidatorTest()
    {
        var refused = Assert.ThrowsAsync<HttpRequestException>(() =>
            Client<DocumentApiClient>().Create(new CreateDocumentRequest { ParentGroup = IdentifiableObject.DefaultObject, Name = "Loose" }));
        Assert.AreEqual(HttpStatusCode.BadRequest, refused.StatusCode);
    }
}
