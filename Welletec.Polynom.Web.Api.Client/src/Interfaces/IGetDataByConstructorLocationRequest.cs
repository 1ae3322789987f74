/*
 * A contract that holds only a Location string and does not derive from the base request. JSON
 * writes GetDataByConstructorLocationRequest by its own shape.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDataByConstructorLocationRequest))]
public interface IGetDataByConstructorLocationRequest
{
    string Location { get; set; }
}
