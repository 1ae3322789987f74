/*
 * Adds a Name string and a UseStrictMatchSearch flag to the base request. JSON writes
 * GetByNameRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByNameRequest))]
public interface IGetByNameRequest: IWebApiRequest
{
    string Name { get; set; }
    bool UseStrictMatchSearch { get; set; }
}
