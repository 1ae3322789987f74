using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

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
}
