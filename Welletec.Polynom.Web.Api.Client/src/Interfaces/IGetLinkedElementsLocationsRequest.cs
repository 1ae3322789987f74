/*
 * A request with an element location string and a link definition code string. JSON writes
 * GetLinkedElementsLocationsRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetLinkedElementsLocationsRequest))]
public interface IGetLinkedElementsLocationsRequest: IWebApiRequest
{
    string ElementLocation { get; set; }
    string LinkDefCode { get; set; }
}
