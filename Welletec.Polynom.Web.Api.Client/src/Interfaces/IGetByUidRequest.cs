/*
 * Adds an Id string to the base web API request. JSON writes GetByUidRequest by its own shape and
 * writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByUidRequest))]
public interface IGetByUidRequest : IWebApiRequest
{
    string Id { get; set; }
}
