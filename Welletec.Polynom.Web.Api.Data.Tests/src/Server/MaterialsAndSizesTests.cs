/*
 * Works with the storage's existing materials and assortments groups, which are found by path
 * rather than made. A material and an assortment linked to it are read back from each side. A
 * standard-size template is made and read back for a new assortment element, and a material in a
 * group that is not there is refused. Names built with a Guid are new on each run, since the
 * objects stay in the shared storage.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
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
    /// for it (with a plain document as its standard) is linked to it, and each is read back from the other's side.
    /// </summary>
    [Test]
    public async Task MaterialLinkedToAnAssortmentIsReadFromBothSidesTest()
    {
        // The path runs from the reference down to the material group. Its first item is used as
        // the reference and its last as the group that new materials go in.
        var materialsPath = await Client<MaterialsApiClient>().GetPath();
        CollectionAssert.AreEqual(new[] { "Материалы и Сортаменты", "Материалы", "Материалы разные" }, materialsPath.Select(t => t.Name));
        // Only the deepest group of the assortments path is kept; the assortment is made in it.
        var assortmentsGroup = (await Client<AssortmentsApiClient>().GetPath())!.Last();

        var documentCatalog = await Client<DocumentCatalogApiClient>().GetByReference(IdentifierRequest.Create(materialsPath[0]));
        // The Guid makes the group name new on each run.
        var standards = await Client<DocumentGroupApiClient>().Create(new CreateDocumentGroupRequest { ParentGroup = documentCatalog, Name = "Standards " + Guid.NewGuid() });
        // One document serves as both the assortment document and the standard specifications
        // document.
        var standard = await Client<DocumentApiClient>().Create(new CreateDocumentRequest { ParentGroup = standards, Name = "GOST 2590" });
        // Made with the plain element client; being placed in the materials group is what the
        // IsMaterial check below expects to make it a material.
        var steel = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = materialsPath.Last(), Name = "Steel 45" });
        var bar = await Client<AssortmentsApiClient>().Create(new CreateAssortmentRequest
            { AssortmentGroup = assortmentsGroup, AssortmentDocument = standard, StandardSpecificationsDocument = standard, Material = steel });
        Assert.IsTrue(steel.IsMaterial);
        CollectionAssert.AreEqual(new[] { bar!.ObjectId }, (await Client<AssortmentsApiClient>().GetByMaterial(new GetAssortmentRequest { Material = steel }))!.Select(t => t.ObjectId));
        CollectionAssert.AreEqual(new[] { "Steel 45" }, (await Client<MaterialsApiClient>().GetByAssortment(new GetMaterialRequest { Assortment = bar })).Select(t => t.Name));
        // All-part-sizes data is expected to be unavailable for the materials group.
        Assert.IsFalse(await Client<AllPartSizesApiClient>().IsAvailable(new GetByIdRequest { ObjectId = materialsPath.Last().ObjectId, TypeId = materialsPath.Last().TypeId }));
    }

    /// <summary>
    /// A standard-size template made for an assortment (a defined dimension with its prefix and unit) is read back from the
    /// sizes group made for it.
    /// </summary>
    [Test]
    public async Task StandardSizeTemplateMadeIsReadBackTest()
    {
        var groups = Client<PropertyDefinitionGroupApiClient>();
        // Finds the materials group of the definition catalog by name, then steps down two levels
        // to the defined-dimensions group. Each Single fails if a level has more or fewer than one
        // child.
        var materials = (await groups.GetAllInCatalog()).Single(t => t.Name == "Материалы и Сортаменты");
        var definedDimensions = (await groups.GetByGroup(IdentifierRequest.Create((await groups.GetByGroup(IdentifierRequest.Create(materials))).Single()))).Single();
        // The basic unit of the measure entity named Dimensionless becomes the template's unit.
        var dimensionless = (await Client<MeasureEntityApiClient>().GetAll(new GetAllMeasureEntityRequest())).Single(t => t.Name == "Dimensionless");
        // The code holds a Guid in "N" format (no hyphens), so a new definition with a code of its
        // own is made on each run.
        var diameter = await Client<PropertyDefinitionApiClient>().Create(new CreatePropertyDefinitionRequest
            { GroupId = definedDimensions.ObjectId, TypeId = IdentifiableObjectType.DoublePropertyDefinition, Name = "Diameter", Code = "D" + Guid.NewGuid().ToString("N"), Description = "", MeasureEntityId = 0 });
        var bar = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = (await Client<AssortmentsApiClient>().GetPath())!.Last(), Name = "Round bar " + Guid.NewGuid() });

        // The template lists the diameter as enabled with prefix D. The sizes group read next is
        // expected as the last item of the assortment's path.
        await Client<StandardSizesApiClient>().CreateTemplate(new CreateStandardsizeTemplateRequest
        {
            Assortment = bar,
            StandardsizeDesignationTemplate = [new StandardsizeTemplateProperties { ObjectId = diameter.ObjectId, TypeId = diameter.TypeId, IsEnabled = true, Prefix = "D", Unit = dimensionless.BasicUnit }]
        });
        var sizes = (await Client<StandardSizesApiClient>().GetPath(IdentifierRequest.Create(bar))).Last();
        var template = await Client<StandardSizesApiClient>().GetTemplate(IdentifierRequest.Create(sizes));
        // Only the id and prefix of each template property are compared, as tuples; the unit is
        // not checked.
        CollectionAssert.AreEqual(new[] { (diameter.ObjectId, "D") }, template.Properties.Select(t => (t.ObjectId, t.Prefix)));
    }

    /// <summary>
    /// A material made in a group that is not there is refused before anything is made.
    /// </summary>
    [Test]
    public void MaterialInAGroupThatIsNotThereIsNotFoundTest()
    {
        // int.MaxValue serves as a group id that is not in use.
        var group = new IdentifiableObject { ObjectId = int.MaxValue, TypeId = IdentifiableObjectType.Group };
        // The same absent object fills all four roles of the request, and the call must fail with
        // 404.
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => Client<MaterialsApiClient>().Create(new CreateMaterial
            { MaterialGroup = group, MaterialDocument = group, StandardSpecificationsDocument = group, Assortment = group }));
        Assert.AreEqual(HttpStatusCode.NotFound, refused!.StatusCode);
    }
}
