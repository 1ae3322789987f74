/*
 * A request with an element group and a list of per-table test filter requests, and it does not
 * derive from the base request. JSON writes GetFilterColumnValuesRequest by its own shape and
 * writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterColumnValuesRequest))]
public interface IGetFilterColumnValuesRequest
{
    IIdentifiableObject ElementGroup { get; set; }
    List<IGetTestFilterValuesRequest> Tables { get; set; }
}
