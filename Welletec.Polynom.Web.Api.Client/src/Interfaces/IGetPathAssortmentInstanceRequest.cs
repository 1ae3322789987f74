/*
 * A request that pairs an Assortment with a Material, both as identifiable objects. JSON writes
 * GetPathAssortmentInstanceRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetPathAssortmentInstanceRequest))]
public interface IGetPathAssortmentInstanceRequest : IWebApiRequest
{
    IIdentifiableObject Assortment { get; set; }
    IIdentifiableObject Material { get; set; }
}
