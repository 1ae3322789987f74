/*
 * Extends the compatibility-elements request, and with it the ids and paging, with tree filter
 * options, a filter string and classification tree options. JSON writes
 * GetCompabilityElementsTreeRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetCompabilityElementsTreeRequest))]
public interface IGetCompabilityElementsTreeRequest: IGetCompabilityElementsRequest
{
    TreeFilterOptions FilterOptions { get; set; }
    string FilterString { get; set; }
    ClassificationTreeOptions Options { get; set; }
}
