/*
 * Checks that a concept made by the helper in the property value tests lists both its property
 * sources. It reads them once through the concept read by id, compared by definition id, and once
 * through the property-source client, compared by definition name.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class ConceptTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    [Test]
    public async Task ConceptListsItsPropertySourcesTest()
    {
        var (_, concept, text, number) = await PropertyValueTests.ElementOfConceptAsync("Nut");

        var read = await Client<ConceptApiClient>().GetById(new GetByIdRequest { ObjectId = concept.ObjectId, TypeId = concept.TypeId });
        CollectionAssert.AreEquivalent(new[] { text.ObjectId, number.ObjectId }, read.ConceptPropertySources.Select(source => source.PropertySource!.Definition.ObjectId));
        var sources = await Client<ConceptPropertySourceApiClient>().GetByConcept(new IdentifierRequest { ObjectId = concept.ObjectId, TypeId = concept.TypeId });
        CollectionAssert.AreEquivalent(new[] { "Nut colour", "Nut count" }, sources.Select(source => source.PropertySource!.Definition.Name));
    }
}
