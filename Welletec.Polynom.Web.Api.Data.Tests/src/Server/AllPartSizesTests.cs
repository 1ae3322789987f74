using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class AllPartSizesTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// The storage's element factory, of the hex bolts its settings describe: an element made from a row of its table holds
    /// the row's values and is found again, not made twice, for the same row; its constructor location leads back to them.
    /// </summary>
    [Test]
    public async Task ElementCreatedFromFactoryRowHoldsItsValuesTest()
    {
        var group = await Client<ElementGroupApiClient>().GetByLocation("<location><item>Standard parts</item><item>Standard fasteners</item><item>Hex bolts</item></location>");
        var sizes = Client<AllPartSizesApiClient>();
        var table = (await sizes.GetFilterTables(new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId }))!.Tables.Single();
        var request = new CreateFactoryElementRequest
            { ElementGroup = group, Rows = [new ElementFactorySelectedRow { AbsoluteCodeTable = table.AbsoluteCode, AbsoluteCodeRow = table.Rows[2].AbsoluteCode }] };

        var element = (await sizes.Create(request))!.Element;
        Assert.AreEqual("Hex bolts 8 30", element.Name);
        var values = (await Client<PropertyOwnerApiClient>().GetProperties(new GetPropertiesRequest { Owner = element }))!.Values.DoubleProperties.Value;
        CollectionAssert.AreEquivalent(new double?[] { 8, 30 }, values.Select(value => value.Value!.Value));
        Assert.AreEqual(element.ObjectId, (await sizes.Create(request))!.Element.ObjectId);

        var location = await Client<ElementApiClient>().GetKkLocation(new IdentifierRequest { ObjectId = element.ObjectId, TypeId = element.TypeId });
        var data = await sizes.GetDataByConstructorLocation(new GetDataByConstructorLocationRequest { Location = location });
        CollectionAssert.AreEquivalent(new Dictionary<string, string> { ["pd:HexBoltDiameter"] = "8", ["pd:HexBoltLength"] = "30" }, data!.PropertyValues);
    }

    /// <summary>
    /// What one session learned of the element it is about to make stays its own: another session asking about an element
    /// in between does not make the first one's element in that element's place.
    /// </summary>
    [Test]
    public async Task ObjectInfoOfAnotherSessionDoesNotChangeTheElementMadeTest()
    {
        var group = await Client<ElementGroupApiClient>().GetByLocation("<location><item>Standard parts</item><item>Standard fasteners</item><item>Hex bolts</item></location>");
        var sizes = Client<AllPartSizesApiClient>();
        var table = (await sizes.GetFilterTables(new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId }))!.Tables.Single();
        CreateFactoryElementRequest Row(int index) => new()
            { ElementGroup = group, Rows = [new ElementFactorySelectedRow { AbsoluteCodeTable = table.AbsoluteCode, AbsoluteCodeRow = table.Rows[index].AbsoluteCode }] };
        await using var other = await TestServer.SignInAsync("Administrator", "polynom");
        var otherSizes = other.GetRequiredService<AllPartSizesApiClient>();
        await otherSizes.Create(Row(0));

        Assert.AreEqual("Hex bolts 10 50", (await sizes.GetObjectInfo(Row(4)))!.Name);
        Assert.IsTrue((await otherSizes.GetObjectInfo(Row(0)))!.IsExisted);
        Assert.AreEqual("Hex bolts 10 50", (await sizes.Create(Row(4)))!.Element.Name);
    }

    /// <summary>
    /// A filter on a diameter keeps the length of every row of that diameter: equal values of a column are one stored value.
    /// </summary>
    [Test]
    public async Task FilterOnAColumnValueKeepsEveryRowHoldingItTest()
    {
        var group = await Client<ElementGroupApiClient>().GetByLocation("<location><item>Standard parts</item><item>Standard fasteners</item><item>Hex bolts</item></location>");
        var sizes = Client<AllPartSizesApiClient>();
        var table = (await sizes.GetFilterTables(new GetByIdRequest { ObjectId = group.ObjectId, TypeId = group.TypeId }))!.Tables.Single();
        var filter = new TableFilter { ObjectId = table.Rows[2].Cells[0].Value!.ObjectId, PropertyCode = "pd:HexBoltDiameter" };
        var filtered = await sizes.GetFilteredColumnValues(new GetFilterColumnValuesRequest
            { ElementGroup = group, Tables = [new GetTestFilterValuesRequest { TableAbsoluteCode = table.AbsoluteCode, Filters = [filter] }] });
        Assert.AreEqual(2, filtered!.TotalCombinations);
    }

    /// <summary>
    /// A group that is not there has no element factory to make an element with.
    /// </summary>
    [Test]
    public void CreateInMissingGroupIsNotFoundTest()
    {
        var missing = new CreateFactoryElementRequest { ElementGroup = new IdentifierRequest { ObjectId = int.MaxValue, TypeId = IdentifiableObjectType.Group } };
        var refused = Assert.ThrowsAsync<HttpRequestException>(() => Client<AllPartSizesApiClient>().Create(missing));
        Assert.AreEqual(HttpStatusCode.NotFound, refused.StatusCode);
    }
}
