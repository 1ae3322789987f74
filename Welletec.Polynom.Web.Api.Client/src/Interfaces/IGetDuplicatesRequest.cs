/*
 * A request with an owner scope and a source element, both as identifiable objects. JSON writes
 * GetDuplicatesRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDuplicatesRequest))]
public interface IGetDuplicatesRequest : IWebApiRequest
{
    IIdentifiableObject OwnerScope { get; set; }
    IIdentifiableObject SourceElement { get; set; }
}
