/*
 * Round-trips a paged concept request with a filter string, declared as IGetAllConceptsRequest so
 * reading it back depends on the resolver supplying a concrete request type.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Tests.Requests;

[TestFixture]
public class GetAllConceptsRequestTests : SerializeBaseTests
{
    [Test]
    public void SerializeTest()
    {
        IGetAllConceptsRequest request = new GetAllConceptsRequest
        {
            FilterString = "Test search string",
            PageNumber = 1,
            PageSize = 20,
        };

        AssertSerialize(request);
    }
}
