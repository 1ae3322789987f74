using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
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
        for (var i = 0; i < 60 && (await search.GetStatus()).Status != SearchStatusEnum.Prepared; i++)
        {
            await Task.Delay(500);
        }

        var found = await search.ExecuteSearch(new SearchRequest { SearchText = "searched WASHER", PageNumber = 1, PageSize = 20, Scopes = [] });
        Assert.That(found.Items.Select(t => t.ObjectId), Does.Contain(element.ObjectId));

        var nothing = await search.ExecuteSearch(new SearchRequest { SearchText = "No such washer", PageNumber = 1, PageSize = 20, Scopes = [] });
        Assert.IsEmpty(nothing.Items);
    }

    [Test]
    public async Task PropertySearchFindsTheElementByItsValueTest()
    {
        var (element, concept, text, _) = await PropertyValueTests.ElementOfConceptAsync("Searched nut");
        await TestServer.Client.GetRequiredService<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = new IdentifierRequest { ObjectId = element.ObjectId, TypeId = element.TypeId },
            Properties = [new PropertyValueItem { Contract = new IdentifierRequest { ObjectId = concept.ObjectId, TypeId = concept.TypeId },
                Definition = new IdentifierRequest { ObjectId = text.ObjectId, TypeId = text.TypeId }, Value = new IdentifierRequest { ObjectId = 1 }, EvaluationMode = EvaluationMode.Value }],
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "searched brass" }]) }
        });
        var search = TestServer.Client.GetRequiredService<SearchApiClient>();
        PropertySearchRequest Request(string value) => new()
        {
            OwnerScope = new IdentifiableObject { ObjectId = 1, TypeId = IdentifiableObjectType.PropertyOwnerSearchArea }, PageNumber = 1, PageSize = 20,
            Condition = new ComplexConditionRequest { IntersectionType = IntersectionType.And, SimpleConditions = [new SimpleConditionRequest
                { Enabled = true, Definition = text, Operation = 1, Value = new IdentifiableObject { ObjectId = 1 } }] },
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = value }]) }
        };

        var found = await search.ExecutePropertySearch(Request("searched brass"));
        Assert.That(found.Items.Select(t => t.ObjectId), Is.EquivalentTo(new[] { element.ObjectId }));

        var nothing = await search.ExecutePropertySearch(Request("no such brass"));
        Assert.IsEmpty(nothing.Items);
    }
}
