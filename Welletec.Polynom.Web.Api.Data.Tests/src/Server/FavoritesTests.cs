/*
 * Tests the favorites API together with the favorites catalog, favorites groups and the tree. Each
 * test makes elements, makes a new favorites group under the catalog returned by Get, and adds the
 * elements to it. It then checks them by lookup, export and import, or a page of the tree, and in
 * some tests removes them. Every call goes through the shared TestServer client, so each test uses
 * its own new group and elements and does not depend on favorites left by other tests.
 */
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class FavoritesTests
{
    /// <summary>
    /// Resolves an API client from the shared signed-in test client's service provider.
    /// </summary>
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task AddToAFavoritesGroupReadTheTreeAndRemoveTest()
    {
        // Reference, element catalog, element group and element are made in this order, because
        // each create takes its parent from the result of the one before.
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Tools" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Drills" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Twist" });
        var element = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "D8" });
        // The same element identifier is used for IsInFavorites and Remove, which find the
        // favorite by the element and not by its group.
        var id = new GetByIdRequest { ObjectId = element.ObjectId, TypeId = element.TypeId };

        var favoritesCatalog = Client<FavoritesCatalogApiClient>();
        var favoritesGroup = await Client<FavoritesGroupApiClient>().Create(new CreateFavoritesGroupRequest { Parent = await favoritesCatalog.Get(), Name = "Daily" });
        var favorites = Client<FavoritesApiClient>();
        // GetById on the favorites API accepts a favorites group's identifier, and the group is
        // checked by comparing object ids.
        Assert.AreEqual(favoritesGroup.ObjectId, (await favorites.GetById(new GetByIdRequest { ObjectId = favoritesGroup.ObjectId, TypeId = favoritesGroup.TypeId })).ObjectId);
        await favorites.Add(new AddToRequest { Owner = favoritesGroup, Item = element });
        Assert.IsTrue(await favorites.IsInFavorites(id));
        // The export is decoded as UTF-8 and split at the group's name tag, and part [1] is the
        // text after it, so the element's name must come after the group in the exported XML; if
        // the group's name were missing, indexing [1] would throw.
        StringAssert.Contains("<Name>D8</Name>", Encoding.UTF8.GetString((await favoritesCatalog.Export()).Content).Split("<Name>Daily</Name>")[1]);

        await favorites.Remove(id);
        Assert.IsFalse(await favorites.IsInFavorites(id));
        // After Remove the group has no favorites left, so GetByGroup returns an empty collection.
        CollectionAssert.IsEmpty(await favorites.GetByGroup(new GetByIdRequest { ObjectId = favoritesGroup.ObjectId, TypeId = favoritesGroup.TypeId }));
    }

    [Test]
    public async Task ExportedFavoritesWithAnAmpersandAreImportedBackFromAFileWithAByteOrderMarkTest()
    {
        // The ampersand in the element name and in the group name must survive export and come
        // back after import.
        var element = await TreeTests.CreateElementAsync("Go & no-go gauge");
        var id = new GetByIdRequest { ObjectId = element.ObjectId, TypeId = element.TypeId };
        var favoritesCatalog = Client<FavoritesCatalogApiClient>();
        var favoritesGroup = await Client<FavoritesGroupApiClient>().Create(new CreateFavoritesGroupRequest { Parent = await favoritesCatalog.Get(), Name = "R&D" });
        var favorites = Client<FavoritesApiClient>();
        await favorites.Add(new AddToRequest { Owner = favoritesGroup, Item = element });
        // The export is taken before the favorite is removed, so the import below has the removed
        // element to add back.
        var exported = (await favoritesCatalog.Export()).Content;
        await favorites.Remove(id);

        // Saved again by an editor that writes a UTF-8 byte order mark.
        var imported = await favoritesCatalog.Import(Encoding.UTF8.GetPreamble().Concat(exported).ToArray());
        // Exactly one element is reported as imported, and IsInFavorites then finds the removed
        // element again.
        Assert.AreEqual(1, imported.ElementsImported);
        Assert.IsTrue(await favorites.IsInFavorites(id));
    }

    [Test]
    public async Task FirstPageOfSizeZeroHoldsEveryFavoriteOfAGroupTest()
    {
        // A new group gets two new elements, so its children are exactly these two names.
        var favoritesGroup = await Client<FavoritesGroupApiClient>().Create(new CreateFavoritesGroupRequest { Parent = await Client<FavoritesCatalogApiClient>().Get(), Name = "Weekly" });
        foreach (var name in new[] { "M6 nut", "M8 nut" })
        {
            await Client<FavoritesApiClient>().Add(new AddToRequest { Owner = favoritesGroup, Item = await TreeTests.CreateElementAsync(name) });
        }

        // Page 1 with PageSize 0 is expected to return the whole group as one page, with no next
        // page.
        var page = await Client<TreeApiClient>().GetFavoritesNodeChildren(new FavoritesTreeNodeChildrenRequest { NodeObject = favoritesGroup, PageNumber = 1, PageSize = 0 });
        CollectionAssert.AreEquivalent(new[] { "M6 nut", "M8 nut" }, page.Items.Select(t => t.Name));
        Assert.IsFalse(page.HasNextPage);
    }
}
