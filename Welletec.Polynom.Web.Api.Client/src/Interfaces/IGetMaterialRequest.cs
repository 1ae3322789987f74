/*
 * A request with an Assortment identifier and a FilterString. JSON writes GetMaterialRequest by
 * its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetMaterialRequest))]
public interface IGetMaterialRequest : IWebApiRequest
{
    IIdentifiableObject Assortment { get; set; }
    string FilterString { get; set; }
}
