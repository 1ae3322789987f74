/*
 * Drives the group table endpoints of the running server through the administrator's typed
 * clients. Each test builds its own group with TableOfGroupAsync and then reads that group's
 * table, a filtered page, its column info or a page limited to applicable rows. The helper starts
 * from an element, concept and text definition made by PropertyValueTests, adds a second element
 * and appoints the concept to the group. It sets a text value only on the first element, so each
 * table has two rows but only one value. All tests share one server session, so a changed user
 * option is put back in a finally block.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class TableTests
{
    /// <summary>
    /// Resolves a typed API client from the provider that TestServer signs in once for the whole
    /// run.
    /// </summary>
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// Requests refer to existing objects by this object id and type id pair alone.
    /// </summary>
    private static IdentifierRequest Id(IIdentifiableObject item) => new() { ObjectId = item.ObjectId, TypeId = item.TypeId };

    /// <summary>
    /// A group of two elements that appoints a concept, its text value set on the first element, and the group's table.
    /// </summary>
    private static async Task<(IIdentifiableObject Group, ITable Table, int Column)> TableOfGroupAsync(string name)
    {
        // The element's owner group becomes the table's group; the fourth item of the tuple is not
        // needed here.
        var (element, concept, text, _) = await PropertyValueTests.ElementOfConceptAsync(name);
        var group = element.OwnerGroup!;
        // This second element never gets a value, so its cell in the text column stays empty.
        await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = name + " long" });
        await Client<ConceptApiClient>().AddAppointedConcept(new AddAppointedConceptRequest { ConceptAppointer = group, Concept = concept });
        // The value travels in two parts joined by ObjectId 1: the property item points at value
        // 1, and the string list carries value 1 with its text "copper".
        await Client<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
        {
            Owner = Id(element),
            Properties = [new PropertyValueItem { Contract = Id(concept), Definition = Id(text), Value = new IdentifierRequest { ObjectId = 1 }, EvaluationMode = EvaluationMode.Value }],
            Values = new AblePropertyValuesRequest { StringProperties = new([new StringPropertyValueRequest { ObjectId = 1, Value = "copper" }]) }
        });

        // One page of 50 rows is more than enough for the group's two elements.
        var table = await Client<TableApiClient>().GetTable(new GetTableRequest { StructureItem = group, PageNumber = 1, PageSize = 50 });
        // FindIndex returns -1 when no column has the text definition; otherwise it is the index
        // that the tests use in Columns and in each row's Cells.
        return (group, table, table.Columns.FindIndex(column => column.Definition!.ObjectId == text.ObjectId));
    }

    [Test]
    public async Task GroupTableHasItsElementsAsRowsAndTheirValuesTest()
    {
        var (_, table, column) = await TableOfGroupAsync("Rivet");

        // AreEqual compares in order, so the rows must come back in creation order, the first
        // element before the "long" one.
        CollectionAssert.AreEqual(new[] { "Rivet", "Rivet long" }, table.Rows.Select(row => row.Owner!.Name));
        // Cells only refer to a value by ObjectId, and the strings themselves sit in the table's
        // Values; the second row has no matching value, so FirstOrDefault gives null.
        var values = table.Values!.StringProperties.Value!;
        CollectionAssert.AreEqual(new[] { "copper", null },
            table.Rows.Select(row => values.FirstOrDefault(value => value.ObjectId == row.Cells[column].PropertyValue?.ObjectId)?.Value));
    }

    [Test]
    public async Task FilterOnAColumnValueKeepsTheRowsHoldingItTest()
    {
        var (group, table, column) = await TableOfGroupAsync("Staple");
        var tables = Client<TableApiClient>();
        var qualifier = table.Columns[column].PropertyQualifier!;
        // The filter value comes from the server's own filter values for the column's qualifier,
        // picking the "copper" entry, so it carries whatever ids the server expects.
        var copper = (await tables.GetFilterValues(new GetFilterValuesRequest { PropertyQualifier = qualifier })).Values.StringProperties.Value!.First(value => value.Value == "copper");

        var filtered = await tables.GetTable(new GetTableRequest
            { StructureItem = group, PageNumber = 1, PageSize = 50, Filters = [new ColumnFilterData { PropertyQualifier = qualifier, Value = copper }] });

        // Only the first element holds "copper", so one row of the two remains.
        CollectionAssert.AreEqual(new[] { "Staple" }, filtered.Rows.Select(row => row.Owner!.Name));

        // The same filtered first page asked again builds a new table, which is filtered too.
        var again = await tables.GetTable(new GetTableRequest
            { StructureItem = group, PageNumber = 1, PageSize = 50, Filters = [new ColumnFilterData { PropertyQualifier = qualifier, Value = copper }] });
        CollectionAssert.AreEqual(new[] { "Staple" }, again.Rows.Select(row => row.Owner!.Name));
    }

    [Test]
    public async Task ColumnsInfoIsOfTheAskedGroupTest()
    {
        // The first group is kept for the info request and the second is only built to be the
        // table read last.
        var (nail, _, _) = await TableOfGroupAsync("Nail");
        // The table of another group is the one cached last.
        await TableOfGroupAsync("Screw");

        var info = await Client<TableApiClient>().GetColumnsInfo(new GetColumnsInfoRequest { Group = nail });

        // The expected contract name equals the name passed to the helper, so only "Nail" shows
        // that the info came from the asked group and not from the "Screw" table.
        CollectionAssert.AreEqual(new[] { "Nail" }, info.Contracts.Select(contract => contract.Name));
    }

    [Test]
    public async Task PageOfApplicableRowsOnlyLeavesOutTheForbiddenRowsTest()
    {
        var (group, _, _) = await TableOfGroupAsync("Pin");
        var options = Client<UserOptionsApiClient>();
        // The option is stored on the server for the signed-in administrator, whom every test in
        // the run shares.
        await options.Update(new UpdateUserOptionsRequest { ViewApplicableOnly = true });
        try
        {
            // The stand-in's elements are forbidden, so a page of applicable rows holds none of them.
            var page = await Client<TableApiClient>().GetTable(new GetTableRequest { StructureItem = group, PageNumber = 1, PageSize = 50 });

            // Only the absence of forbidden rows is checked, not how many rows remain.
            CollectionAssert.IsEmpty(page.Rows.Where(row => row.Owner!.Applicability == Applicability.Forbidden).Select(row => row.Owner!.Name));
        }
        finally
        {
            // Restoring the option in finally keeps later tests seeing all rows even when the
            // assertion fails.
            await options.Update(new UpdateUserOptionsRequest { ViewApplicableOnly = false });
        }
    }

    [Test]
    public async Task TableOfWhatIsNoGroupIsNotFoundTest()
    {
        var (element, _, _, _) = await PropertyValueTests.ElementOfConceptAsync("Dowel");

        // An element is given where a group is expected; the client surfaces the error status as
        // an HttpRequestException.
        var error = Assert.ThrowsAsync<HttpRequestException>(() => Client<TableApiClient>().GetTable(new GetTableRequest { StructureItem = element, PageNumber = 1, PageSize = 50 }));

        Assert.AreEqual(HttpStatusCode.NotFound, error.StatusCode);
    }
}
