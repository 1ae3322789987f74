/*
 * A response that holds a list of factory filter tables. JSON writes GetFilterColumnResponse by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterColumnResponse))]
public interface IGetFilterColumnResponse
{
    List<IFactoryFilterTable> Tables { get; set; }
}
