using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class MaterialsAndSizesTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// The materials live in the catalogue the storage names for them; the stand-in's storage has no material or assortment
    /// of its own, and the group made here no element factory, so what is read of an element made here is empty.
    /// </summary>
    [Test]
    public async Task ReadMaterialsAndSizesOfAnElementTest()
    {
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Материалы и Сортаменты" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Материалы" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Материалы разные" });
        CollectionAssert.AreEqual(new[] { "Материалы и Сортаменты", "Материалы", "Материалы разные" }, (await Client<MaterialsApiClient>().GetPath()).Select(t => t.Name));

        var steel = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "Steel 45" });
        CollectionAssert.IsEmpty(await Client<AssortmentsApiClient>().GetByMaterial(new GetAssortmentRequest { Material = steel }));
        Assert.AreEqual(0, await Client<AssortmentInstancesApiClient>().Count(IdentifierRequest.Create(steel)));
        Assert.IsFalse(await Client<AllPartSizesApiClient>().IsAvailable(new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId }));
    }
}
