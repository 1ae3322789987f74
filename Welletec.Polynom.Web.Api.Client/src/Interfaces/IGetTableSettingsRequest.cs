/*
 * A request that names one StructureItem identifier. JSON writes GetTableSettingsRequest by its
 * own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetTableSettingsRequest))]
public interface IGetTableSettingsRequest : IWebApiRequest
{
    IIdentifiableObject StructureItem { get; set; }
}
