/*
 * Tests setting, reading, changing and clearing property values of elements and documents through
 * the property owner, element and document APIs. A write sends two parts: Properties lists items
 * that each name a concept, a definition and a request-local value id, and Values holds the typed
 * values under those ids. For example, the item made by Item(concept, text, 1) takes the string
 * whose ObjectId is 1. The internal helpers build the definitions, concept and element a test
 * needs and are also called from EventLogTests. The refused cases check the status code and then
 * read back that nothing was stored or left.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class PropertyValueTests
{
    /// <summary>
    /// Resolves an API client from the shared signed-in test client's service provider.
    /// </summary>
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// Copies only the object id and the type id, the pair that requests use to name an object.
    /// </summary>
    private static IdentifierRequest Id(IIdentifiableObject item) => new() { ObjectId = item.ObjectId, TypeId = item.TypeId };

    /// <summary>
    /// An element realizing a concept whose property sources are a text and a whole number definition.
    /// </summary>
    internal static async Task<(IElement Element, IConcept Concept, IPropertyDefinition Text, IPropertyDefinition Number)> ElementOfConceptAsync(string name)
    {
        // The text and whole number definitions go into a new group named after the given name, so
        // a test calling with its own name gets its own group.
        var catalog = await Client<PropertyDefinitionCatalogApiClient>().Get();
        var group = await Client<PropertyDefinitionGroupApiClient>().Create(new CreatePropertyDefinitionGroupRequest { Parent = catalog, GroupName = name });
        var definitions = Client<PropertyDefinitionApiClient>();
        var text = await definitions.Create(new CreatePropertyDefinitionRequest
            { GroupId = group.ObjectId, TypeId = IdentifiableObjectType.StringPropertyDefinition, Name = name + " colour", Code = name + "C", Description = "", MeasureEntityId = 0 });
        var number = await definitions.Create(new CreatePropertyDefinitionRequest
            { GroupId = group.ObjectId, TypeId = IdentifiableObjectType.IntPropertyDefinition, Name = name + " count", Code = name + "N", Description = "", MeasureEntityId = 0 });
        // This overload only adds the two definitions; the other overload makes the concept and
        // the element and links them, and both definitions are returned so that items can name
        // them.
        var (element, concept) = await ElementOfConceptAsync(name, text, number);
        return (element, concept, text, number);
    }

    /// <summary>
    /// An element realizing a concept whose property sources are the definitions.
    /// </summary>
    internal static async Task<(IElement Element, IConcept Concept)> ElementOfConceptAsync(string name, params IPropertyDefinition[] definitions)
    {
        // Each definition becomes a property source of the new concept, and an item must name a
        // concept together with one of that concept's sources.
        var concept = await Client<ConceptApiClient>().Create(new CreateConceptRequest { Name = name });
        foreach (var definition in definitions)
        {
            await Client<ConceptPropertySourceApiClient>().Create(new CreateConceptPropertySourceRequest { Concept = concept, PropertyDefinition = definition });
        }

        // The element gets its own reference, catalog and group, all named with the given name and
        // made from parent to child.
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = name });
        var elementCatalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = name });
        var elementGroup = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = elementCatalog, Name = name });
        var element = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = elementGroup, Name = name });
        // Adds the concept to the element as one of its own concepts, so that items naming this
        // concept apply to the element.
        await Client<PropertyOwnerApiClient>().AddManyOwnConcepts(new AddManyToRequest { Owner = element, Items = [concept] });
        return (element, concept);
    }

    /// <summary>
    /// With a value id, the item points at the value of that id in the request's Values and is in
    /// the value mode. With null, both Value and EvaluationMode are null, which the first test uses
    /// to clear a value.
    /// </summary>
    internal static PropertyValueItem Item(IConcept concept, IPropertyDefinition definition, int? valueId) => new()
    {
        Contract = Id(concept), Definition = Id(definition), Value = valueId == null ? null : new IdentifierRequest { ObjectId = valueId.Value },
        EvaluationMode = valueId == null ? null : EvaluationMode.Value
    };

    /// <summary>
    /// Reads the owner's values and returns the strings and the integers separately; a null list
    /// becomes an empty array, so an owner with no values can be compared with IsEmpty.
    /// </summary>
    private static async Task<(string[] Texts, int?[] Numbers)> ValuesAsync(IIdentifiableObject element)
    {
        var values = (await Client<PropertyOwnerApiClient>().GetProperties(new GetPropertiesRequest { Owner = Id(element) })).Values;
        return ((values.StringProperties.Value ?? []).Select(value => value.Value).ToArray(),
            (values.IntegerProperties.Value ?? []).Select(value => value.Value).ToArray());
    }

    /// <summary>
    /// Gives the element "zinc" for the text and 8 for the number.
    /// </summary>
    private static Task SetZincAndEightAsync(IElement element, IConcept concept, IPropertyDefinition text, IPropertyDefinition number) =>
        Client<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element), Properties = [Item(concept, text, 1), Item(concept, number, 2)],
            Values = new AblePropertyValuesRequest
            {
                StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "zinc" }]),
                IntegerProperties = new([new IntegerPropertyValueRequest { ObjectId = 2, Value = 8 }])
            }
        });

    [Test]
    public async Task ValuesOfAnElementAreSetReadChangedAndClearedTest()
    {
        // The overload taking only a name also returns the text and number definitions, which the
        // items below need.
        var (element, concept, text, number) = await ElementOfConceptAsync("Washer");
        var owners = Client<PropertyOwnerApiClient>();
        // Sets the starting values: "zinc" under id 1 and 8 under id 2.
        await SetZincAndEightAsync(element, concept, text, number);
        var (texts, numbers) = await ValuesAsync(element);
        CollectionAssert.AreEqual(new[] { "zinc" }, texts);
        CollectionAssert.AreEqual(new int?[] { 8 }, numbers);

        // The text changed; the number cleared (an item with neither value nor evaluation mode).
        await owners.SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element), Properties = [Item(concept, text, 1), Item(concept, number, null)],
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "brass" }]) }
        });
        (texts, numbers) = await ValuesAsync(element);
        // The text under id 1 is replaced by "brass".
        CollectionAssert.AreEqual(new[] { "brass" }, texts);
        // The number's item has neither a value nor an evaluation mode, and Values holds no
        // integers, so the number is removed and IntegerProperties comes back empty.
        CollectionAssert.IsEmpty(numbers);

        // The text cleared by an item in the evaluation mode of a value that has no value.
        await owners.SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element), Properties = [new PropertyValueItem { Contract = Id(concept), Definition = Id(text), EvaluationMode = EvaluationMode.Value }],
            Values = new AblePropertyValuesRequest()
        });
        // The item has no value id and Values is empty, so the value mode finds nothing to set and
        // the text is cleared.
        CollectionAssert.IsEmpty((await ValuesAsync(element)).Texts);
    }

    /// <summary>
    /// An element and a document made with a value, in the evaluation mode of a value, hold it.
    /// </summary>
    [Test]
    public async Task ElementAndDocumentCreatedWithAValueHoldItTest()
    {
        // Only the concept and its text definition are needed; a new reference then holds both an
        // element group and a document group.
        var (_, concept, text, _) = await ElementOfConceptAsync("Bushing");
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Bushings" });
        var elementCatalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Bushings" });
        var elementGroup = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = elementCatalog, Name = "Bushings" });
        // The document catalog is looked up by the reference, so the document group sits under the
        // same reference as the element group.
        var documentGroup = await Client<DocumentGroupApiClient>().Create(new CreateDocumentGroupRequest
            { ParentGroup = await Client<DocumentCatalogApiClient>().GetByReference(IdentifierRequest.Create(reference)), Name = "Bushings" });
        // One Values object is shared by both creates, and its id 1 is the one Item(concept, text,
        // 1) points to.
        var values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "bronze" }]) };

        // CreateWithValues makes the object, adds the concept as one of its own and sets the
        // values in a single request.
        var element = await Client<ElementApiClient>().CreateWithValues(new CreateElementWithValuesRequest
            { ParentGroup = elementGroup, Properties = [Item(concept, text, 1)], Values = values, AddedOwnConcepts = [Id(concept)] });
        var document = await Client<DocumentApiClient>().CreateWithValues(new CreateDocumentWithValuesRequest
            { ParentGroup = documentGroup, Properties = [Item(concept, text, 1)], Values = values, AddedOwnConcepts = [Id(concept)] });

        CollectionAssert.AreEqual(new[] { "bronze" }, (await ValuesAsync(element)).Texts);
        CollectionAssert.AreEqual(new[] { "bronze" }, (await ValuesAsync(document)).Texts);

        // Made with an item in the evaluation mode of a value that has no value, they hold no text.
        PropertyValueItem[] noValue = [new() { Contract = Id(concept), Definition = Id(text), EvaluationMode = EvaluationMode.Value }];
        // Values still holds "bronze" under id 1, but no item points to it, so nothing is stored.
        element = await Client<ElementApiClient>().CreateWithValues(new CreateElementWithValuesRequest
            { ParentGroup = elementGroup, Properties = [.. noValue], Values = values, AddedOwnConcepts = [Id(concept)] });
        document = await Client<DocumentApiClient>().CreateWithValues(new CreateDocumentWithValuesRequest
            { ParentGroup = documentGroup, Properties = [.. noValue], Values = values, AddedOwnConcepts = [Id(concept)] });
        // Both the element and the document made this way come back with an empty text list.
        CollectionAssert.IsEmpty((await ValuesAsync(element)).Texts);
        CollectionAssert.IsEmpty((await ValuesAsync(document)).Texts);
    }

    /// <summary>
    /// An element made with a value of a definition its concept has no source of is refused, and nothing of it is left.
    /// </summary>
    [Test]
    public async Task RefusedElementCreatedWithValuesLeavesNothingTest()
    {
        // The first call gives the number definition; the second call makes the concept textOnly,
        // whose only source is the text definition.
        var (_, _, text, number) = await ElementOfConceptAsync("Collar");
        var (_, textOnly) = await ElementOfConceptAsync("Collar text", text);
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Collars" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Collars" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Collars" });

        // The item pairs textOnly with the number definition, which is not one of its sources.
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => Client<ElementApiClient>().CreateWithValues(new CreateElementWithValuesRequest
        {
            ParentGroup = group, Properties = [Item(textOnly, number, 2)], AddedOwnConcepts = [Id(textOnly)],
            Values = new AblePropertyValuesRequest { IntegerProperties = new([new IntegerPropertyValueRequest { ObjectId = 2, Value = 8 }]) }
        }));
        // The refusal comes back as NotFound, and refused is the HttpRequestException that
        // ThrowsAsync caught.
        Assert.AreEqual(HttpStatusCode.NotFound, refused!.StatusCode);
        // The group is still empty after the refusal, so no element was left behind.
        CollectionAssert.IsEmpty(await Client<ElementApiClient>().GetByGroup(IdentifierRequest.Create(group)));
    }

    [Test]
    public async Task ValuesReadChangedAndSentBackAreSavedTest()
    {
        var (element, concept, text, number) = await ElementOfConceptAsync("Grommet");
        var owners = Client<PropertyOwnerApiClient>();
        await SetZincAndEightAsync(element, concept, text, number);

        // The items and value ids that were read are sent back unchanged; only the string's
        // content is replaced, so the stored ids keep matching.
        var read = (await owners.GetProperties(new GetPropertiesRequest { Owner = Id(element) }))!;
        await owners.SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element),
            Properties = read.PropertyOwner!.Properties.Select(property => (IPropertyValueItem)new PropertyValueItem
                { Contract = property.Contract, Definition = property.Definition, Value = property.Value, EvaluationMode = EvaluationMode.Value }).ToList(),
            Values = new AblePropertyValuesRequest
            {
                StringProperties = new(read.Values.StringProperties.Value!.Select(value => (IStringPropertyValueRequest)new StringPropertyValueRequest { ObjectId = value.ObjectId, Value = "nickel" }).ToList()),
                IntegerProperties = new(read.Values.IntegerProperties.Value!.Select(value => (IIntegerPropertyValueRequest)new IntegerPropertyValueRequest { ObjectId = value.ObjectId, Value = value.Value }).ToList())
            }
        });

        // The text is now "nickel", and the integer that was sent back as read is still 8.
        var (texts, numbers) = await ValuesAsync(element);
        CollectionAssert.AreEqual(new[] { "nickel" }, texts);
        CollectionAssert.AreEqual(new int?[] { 8 }, numbers);
    }

    [Test]
    public async Task TextForANumberIsRefusedAndNothingStoredTest()
    {
        var (element, concept, _, number) = await ElementOfConceptAsync("Spacer");
        // Raw JSON is sent through an HttpClient created under the client name from
        // PolynomApiClientOptions, so a string can be placed where the typed request model would
        // only allow an integer.
        var options = TestServer.Client.GetRequiredService<PolynomApiClientOptions>();
        using var http = TestServer.Client.GetRequiredService<IHttpClientFactory>().CreateClient(options.ClientName);
        // The item points at value id 2, and the value under id 2 is the string "eight" where
        // integerProperties holds numbers.
        var body = new
        {
            owner = new { element.ObjectId, element.TypeId },
            properties = new[] { new { definition = new { number.ObjectId, number.TypeId }, contract = new { concept.ObjectId, concept.TypeId }, value = new { objectId = 2 }, evaluationMode = EvaluationMode.Value } },
            values = new { integerProperties = new[] { new { objectId = 2, value = "eight" } } }
        };

        // PostAsJsonAsync writes with the web defaults of System.Text.Json, so ObjectId and TypeId
        // become camelCase, like the names written by hand.
        var response = await http.PostAsJsonAsync("api/v1/property-owner/set-property-values", body);

        // The request is refused with 400, its body must contain NullRequest, and the number stays
        // unset when read back.
        Assert.AreEqual(HttpStatusCode.BadRequest, response.StatusCode);
        StringAssert.Contains("NullRequest", await response.Content.ReadAsStringAsync());
        CollectionAssert.IsEmpty((await ValuesAsync(element)).Numbers);
    }

    [Test]
    public async Task EnumStringDefinitionTakesItemsAndTableDefinitionColumnsTest()
    {
        // The definitions go into a new group, and the local function fills in the same group,
        // name, code and empty description for each type.
        var catalog = await Client<PropertyDefinitionCatalogApiClient>().Get();
        var group = await Client<PropertyDefinitionGroupApiClient>().Create(new CreatePropertyDefinitionGroupRequest { Parent = catalog, GroupName = "Finish" });
        var definitions = Client<PropertyDefinitionApiClient>();
        CreatePropertyDefinitionRequest PropertyDefinitionCreate(IdentifiableObjectType type, string name) => new()
            { GroupId = group.ObjectId, TypeId = type, Name = name, Code = name, Description = "", MeasureEntityId = 0 };

        var finish = await definitions.Create(PropertyDefinitionCreate(IdentifiableObjectType.EnumStringPropertyDefinition, "Finish kind"));
        // AddItem takes a value of every kind; only the string "matt" is checked after reading the
        // definition back.
        await definitions.AddItem(new AddItemRequest { Identifier = Id(finish), StringValue = "matt", Description = "", BoolValue = false, DoubleValue = 0, IntegerValue = 0 });
        var read = await definitions.GetById(new GetByIdRequest { ObjectId = finish.ObjectId, TypeId = finish.TypeId });
        CollectionAssert.AreEqual(new[] { "matt" }, read.EnumStringItems.Select(item => item.Value));

        // A column is the table's property source of the column's definition: it is found by it to be updated and removed.
        var table = await definitions.Create(PropertyDefinitionCreate(IdentifiableObjectType.TablePropertyDefinition, "Finish table"));
        // The column is a plain string definition that is then added to the table definition.
        var column = await definitions.Create(PropertyDefinitionCreate(IdentifiableObjectType.StringPropertyDefinition, "Finish note"));
        // Adding, updating and removing the column all name it by the table and the column's
        // definition, and the test passes if none of the three calls fails.
        await definitions.AddColumn(new AddColumnRequest { Identifier = Id(table), ColumnIdentifier = Id(column) });
        await definitions.UpdateColumn(new UpdateColumnRequest { Identifier = Id(table), ColumnIdentifier = Id(column), NameInTable = new("Note") });
        await definitions.RemoveColumn(new RemoveColumnRequest { Identifier = Id(table), ColumnIdentifier = Id(column) });
    }
}
