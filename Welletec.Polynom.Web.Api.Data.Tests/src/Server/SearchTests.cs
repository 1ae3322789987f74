/*
 * Tests the search client on elements made by the TreeTests and PropertyValueTests helpers. It
 * covers full-text search by name once the index reports Prepared, property search by a string
 * value, finding duplicates by name and deleting one, and property search built from the server's
 * default condition. Each expected hit is paired with a search for text nothing holds, so a search
 * that returned everything would fail.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class SearchTests
{
    [Test]
    public async Task FullTextSearchFindsTheElementByItsNameTest()
    {
        var element = await TreeTests.CreateElementAsync("Searched washer");
        var search = TestServer.Client.GetRequiredService<SearchApiClient>();
        // Polls up to 60 times, 500 ms apart, about 30 seconds; if Prepared never comes, the loop
        // just ends and the search runs anyway.
        for (var i = 0; i < 60 && (await search.GetStatus()).Status != SearchStatusEnum.Prepared; i++)
        {
            await Task.Delay(500);
        }

        // The text differs from the name in case, so only a case-insensitive match finds it; the
        // element need only be among the results.
        var found = await search.ExecuteSearch(new SearchRequest { SearchText = "searched WASHER", PageNumber = 1, PageSize = 20, Scopes = [] });
        Assert.That(found.Items.Select(t => t.ObjectId), Does.Contain(element.ObjectId));

        var nothing = await search.ExecuteSearch(new SearchRequest { SearchText = "No such washer", PageNumber = 1, PageSize = 20, Scopes = [] });
        Assert.IsEmpty(nothing.Items);
    }

    [Test]
    public async Task PropertySearchFindsTheElementByItsValueTest()
    {
        // The helper gives the element, a concept, a text definition and a fourth value not used
        // here.
        var (element, concept, text, _) = await PropertyValueTests.ElementOfConceptAsync("Searched nut");
        // The value is set under the concept as contract; the item's Value identifier 1 points at
        // the entry with ObjectId 1 in Values.
        await TestServer.Client.GetRequiredService<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = new IdentifierRequest { ObjectId = element.ObjectId, TypeId = element.TypeId },
            Properties = [new PropertyValueItem { Contract = new IdentifierRequest { ObjectId = concept.ObjectId, TypeId = concept.TypeId },
                Definition = new IdentifierRequest { ObjectId = text.ObjectId, TypeId = text.TypeId }, Value = new IdentifierRequest { ObjectId = 1 }, EvaluationMode = EvaluationMode.Value }],
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "searched brass" }]) }
        });
        var search = TestServer.Client.GetRequiredService<SearchApiClient>();
        // The hit and the miss differ only in the searched value; object 1 of type
        // PropertyOwnerSearchArea is the scope, the same one the duplicate test uses.
        PropertySearchRequest Request(string value) => new()
        {
            OwnerScope = new IdentifiableObject { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerSearchArea }, PageNumber = 1, PageSize = 20,
            Condition = new ComplexConditionRequest { IntersectionType = IntersectionType.And, SimpleConditions = [new SimpleConditionRequest
                { Enabled = true, Definition = text, Operation = 1, Value = new IdentifiableObject { ObjectId = 1 } }] },
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = value }]) }
        };

        var found = await search.ExecutePropertySearch(Request("searched brass"));
        // EquivalentTo a single id, so no other owner may match the value.
        Assert.That(found.Items.Select(t => t.ObjectId), Is.EquivalentTo(new[] { element.ObjectId }));

        var nothing = await search.ExecutePropertySearch(Request("no such brass"));
        Assert.IsEmpty(nothing.Items);
    }

    [Test]
    public async Task DuplicatesAreFoundByNameAndOneDeletedTest()
    {
        // Three elements share one name; the twin is put in the original's group, and the helper
        // makes the third on its own.
        var original = await TreeTests.CreateElementAsync("Duplicate washer D-34");
        var twin = await TestServer.Client.GetRequiredService<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = original.OwnerGroup!, Name = "Duplicate washer D-34" });
        var third = await TreeTests.CreateElementAsync("Duplicate washer D-34");
        var search = TestServer.Client.GetRequiredService<SearchApiClient>();
        var allObjects = new IdentifiableObject { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerSearchArea };
        // Duplicates across the whole search area of the element with the given id, taking its
        // TypeId from the original.
        Task<List<ISearchDuplicateItem>> Duplicates(int objectId) =>
            search.GetDuplicates(new GetDuplicatesRequest { OwnerScope = allObjects, SourceElement = new IdentifiableObject { ObjectId = objectId, TypeId = original.TypeId } });

        var found = await Duplicates(original.ObjectId);
        Assert.That(found.Select(t => t.ObjectId), Is.EquivalentTo(new[] { original.ObjectId, twin.ObjectId, third.ObjectId }));
        // Exactly one item is flagged original, and it is the element the search started from.
        Assert.AreEqual(original.ObjectId, found.Single(t => t.IsOriginal).ObjectId);

        // Original and twin are both checked, yet only the twin is expected to go: the item
        // flagged IsOriginal stays, and the unchecked third is left alone.
        await search.DeleteDuplicates(new DeleteDuplicatesRequest { DuplicateItems =
            [new DuplicateObjectItem { ObjectId = original.ObjectId, TypeId = original.TypeId, IsOriginal = true, IsChecked = true },
             new DuplicateObjectItem { ObjectId = twin.ObjectId, TypeId = twin.TypeId, IsChecked = true }] });
        Assert.That((await Duplicates(original.ObjectId)).Select(t => t.ObjectId), Is.EquivalentTo(new[] { original.ObjectId, third.ObjectId }));

        // Searching from the deleted twin throws HttpRequestException with status 404.
        var missing = Assert.ThrowsAsync<HttpRequestException>(() => Duplicates(twin.ObjectId));
        Assert.AreEqual(HttpStatusCode.NotFound, missing.StatusCode);
    }

    [Test]
    public async Task DefaultSearchConditionFindsTheElementByItsNameTest()
    {
        var element = await TreeTests.CreateElementAsync("Default-searched spring");
        var search = TestServer.Client.GetRequiredService<SearchApiClient>();
        // The default condition's definition and target qualifier are copied into the simple
        // condition, so the search runs on whatever the server uses by default; the test expects
        // it to match element names.
        var condition = await search.GetDefaultSearchCondition();
        PropertySearchRequest Request(string name) => new()
        {
            OwnerScope = new IdentifiableObject { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerSearchArea }, PageNumber = 1, PageSize = 20,
            Condition = new ComplexConditionRequest { IntersectionType = IntersectionType.And, SimpleConditions = [new SimpleConditionRequest { Enabled = true,
                Definition = condition.PropertyDefinition, SearchConditionTargetQualifier = condition.SearchConditionTargetQualifier, Operation = 1, Value = new IdentifiableObject { ObjectId = 1 } }] },
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = name }]) }
        };

        // The full name must find this element and nothing else, and a text no element has must
        // find nothing.
        Assert.That((await search.ExecutePropertySearch(Request("Default-searched spring"))).Items.Select(t => t.ObjectId), Is.EquivalentTo(new[] { element.ObjectId }));
        Assert.IsEmpty((await search.ExecutePropertySearch(Request("No default-searched spring"))).Items);
    }
}
