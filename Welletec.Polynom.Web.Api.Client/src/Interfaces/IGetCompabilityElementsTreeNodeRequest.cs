/*
 * Extends the compatibility-elements tree request with a node object and start and end indexes, so
 * it also inherits the filter, id and paging members. JSON writes
 * GetCompabilityElementsTreeNodeRequest by its own shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetCompabilityElementsTreeNodeRequest))]
public interface IGetCompabilityElementsTreeNodeRequest: IGetCompabilityElementsTreeRequest
{
    int EndIndex { get; set; }
    IIdentifiableObject NodeObject { get; set; }
    int StartIndex { get; set; }
}
