/*
 * Checks that a formula taken from the storage by code computes an element's property from two
 * others. The test makes three double definitions, gives them to an element through a concept, and
 * sets width and height. It then attaches the AREA formula to the third definition and reevaluates
 * the formulas before and after changing an input.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class FormulaTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    private static IdentifierRequest Id(IIdentifiableObject item) => new() { ObjectId = item.ObjectId, TypeId = item.TypeId };

    [Test]
    public async Task StoragesAreaFormulaGivesTheElementsValueAndAgainAfterAChangedInputTest()
    {
        var catalog = await Client<PropertyDefinitionCatalogApiClient>().Get();
        var group = await Client<PropertyDefinitionGroupApiClient>().Create(new CreatePropertyDefinitionGroupRequest { Parent = catalog, GroupName = "Plate sizes" });
        // Filled in the order WIDTH, HEIGHT, AREA. The indexes 0, 1 and 2 used below rely on that
        // order, and the codes must match those the formula uses.
        var sizes = new List<IPropertyDefinition>();
        foreach (var code in new[] { "WIDTH", "HEIGHT", "AREA" })
        {
            sizes.Add(await Client<PropertyDefinitionApiClient>().Create(new CreatePropertyDefinitionRequest
                { GroupId = group.ObjectId, TypeId = IdentifiableObjectType.DoublePropertyDefinition, Name = "Plate " + code, Code = code, Description = "", MeasureEntityId = 0 }));
        }

        var (element, concept) = await PropertyValueTests.ElementOfConceptAsync("Plate", sizes.ToArray());
        var owners = Client<PropertyOwnerApiClient>();
        // Writes both inputs in one call. The numbers 1 and 2 are passed to the property items and
        // as the values' ObjectId, and must stay matched pair by pair.
        Task SetSizesAsync(double width, double height) => owners.SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element), Properties = [PropertyValueTests.Item(concept, sizes[0], 1), PropertyValueTests.Item(concept, sizes[1], 2)],
            Values = new AblePropertyValuesRequest
            {
                DoubleProperties = new([new DoublePropertyValueRequest { ObjectId = 1, Value = new DoubleValue { Value = width } },
                    new DoublePropertyValueRequest { ObjectId = 2, Value = new DoubleValue { Value = height } }])
            }
        });
        // Reevaluates the element's formulas and picks the AREA value, matched by definition id,
        // out of the double properties the call returns.
        async Task<double?> AreaAsync() => (await owners.ReevaluateElementFormulas(Id(element)))!.Values.DoubleProperties.Value
            .First(value => value.Definition.ObjectId == sizes[2].ObjectId).Value!.Value;

        // The storage's area formula, [WIDTH] * [HEIGHT], is set for the element's AREA.
        await SetSizesAsync(2, 3);
        var area = await Client<FormulaApiClient>().GetByCode(new GetByCodeRequest { Code = "AREA" });
        await owners.SetFormulaPropertyValues(new SetFormulaPropertyValueRequest
        {
            Owner = Id(element),
            Properties = [new FormulaPropertyValueItem { Contract = Id(concept), Definition = Id(sizes[2]), PropertyFormulaInfo = new PropertyFormulaInfo { FormulaInfo = Id(area!) } }]
        });
        // With width 2 and height 3, the formula gives 2 × 3 = 6.
        Assert.AreEqual(6, await AreaAsync());

        // Changing only the height to 4 gives 2 × 4 = 8, so reevaluation reads the current inputs
        // rather than an earlier result.
        await SetSizesAsync(2, 4);
        Assert.AreEqual(8, await AreaAsync());
    }
}
