/*
 * A request with an element id, a link definition end id, and a page number and page size, all
 * declared as plain ints on the base request. JSON writes GetCompabilityElementsRequest by its own
 * shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetCompabilityElementsRequest))]
public interface IGetCompabilityElementsRequest : IWebApiRequest
{
    int ElementId { get; set; }
    int LinkDefinitionEndId { get; set; }
    int PageNumber { get; set; }
    int PageSize { get; set; }
}
