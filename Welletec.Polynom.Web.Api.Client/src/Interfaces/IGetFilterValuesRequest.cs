/*
 * A contract that holds one property qualifier and does not derive from the base request. JSON
 * writes GetFilterValuesRequest by its own shape and writes others as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetFilterValuesRequest))]
public interface IGetFilterValuesRequest
{
    IIdentifiableObject PropertyQualifier { get; set; }
}
