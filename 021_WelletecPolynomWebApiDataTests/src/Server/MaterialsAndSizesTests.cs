using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class MaterialsAndSizesTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// The storage's materials and assortments groups: an element of the materials' group is a material, an assortment made
    /// for it (with a standard whose designation is set) is linked to it, and each is read back from the other's side.
    /// </summary>
    [Test]
    public async Task MaterialLinkedToAnAssortmentIsReadFromBothSidesTest()
    {
        var materialsPath = await Client<MaterialsApiClient>().GetPath();
        CollectionAssert.AreEqual(new[] { "Материалы и Сортаменты", "Материалы", "Материалы разные" }, materialsPath.Select(t => t.Name));
        var assortmentsGroup = (await Client<AssortmentsApiClient>().GetPath())!.Last();

        var documentCatalog = await Client<DocumentCatalogApiClient>().GetByReference(IdentifierRequest.Create(materialsPath[0]));
        var standards = await Client<DocumentGroupApiClient>().Create(new CreateDocumentGroupRequest { ParentGroup = documentCatalog, Name = "Standards " + Guid.NewGuid() });
        var standard = await Client<DocumentApiClient>().Create(new CreateDocumentRequest { ParentGroup = standards, Name = "GOST 2590" });
        var documentConcept = await Client<ConceptApiClient>().GetByAbsoluteCode(new GetByAbsoluteCodeRequest { AbsoluteCode = "c:@NameAndDescription::c:@Document" });
        await Client<PropertyOwnerApiClient>().AddManyOwnConcepts(new AddManyToRequest { Owner = standard, Items = [documentConcept] });
        await Client<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = IdentifierRequest.Create(standard),
            Properties =
            [
                new PropertyValueItem
                {
                    Contract = IdentifierRequest.Create(documentConcept), Definition = IdentifierRequest.Create(documentConcept.ConceptPropertySources[0].PropertySource!.Definition),
                    Value = new IdentifierRequest { ObjectId = 1 }, EvaluationMode = EvaluationMode.Value
                }
            ],
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "GOST 2590-2006" }]) }
        });

        var steel = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = materialsPath.Last(), Name = "Steel 45" });
        var bar = await Client<AssortmentsApiClient>().Create(new CreateAssortmentRequest
            { AssortmentGroup = assortmentsGroup, AssortmentDocument = standard, StandardSpecificationsDocument = standard, Material = steel });
        Assert.IsTrue(steel.IsMaterial);
        CollectionAssert.AreEqual(new[] { bar!.ObjectId }, (await Client<AssortmentsApiClient>().GetByMaterial(new GetAssortmentRequest { Material = steel }))!.Select(t => t.ObjectId));
        CollectionAssert.AreEqual(new[] { "Steel 45" }, (await Client<MaterialsApiClient>().GetByAssortment(new GetMaterialRequest { Assortment = bar })).Select(t => t.Name));
        Assert.IsFalse(await Client<AllPartSizesApiClient>().IsAvailable(new GetByIdRequest { ObjectId = materialsPath.Last().ObjectId, TypeId = materialsPath.Last().TypeId }));
    }

    /// <summary>
    /// A material made in a group that is not there is refused before anything is made.
    /// </summary>
    [Test]
    public void MaterialInAGroupThatIsNotThereIsNotFoundTest()
    {
        var group = new IdentifiableObject { ObjectId = int.MaxValue, TypeId = IdentifiableObjectType.Group };
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => Client<MaterialsApiClient>().Create(new CreateMaterial
            { MaterialGroup = group, MaterialDocument = group, StandardSpecificationsDocument = group, Assortment = group }));
        Assert.AreEqual(HttpStatusCode.NotFound, refused!.StatusCode);
    }
}
