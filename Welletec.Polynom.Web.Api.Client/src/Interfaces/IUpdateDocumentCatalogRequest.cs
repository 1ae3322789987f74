/*
 * Update of a document catalog by identifier in which only IsEntry and Name can change; it derives
 * IIdentifierRequest directly rather than IUpdateRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateDocumentCatalogRequest))]
public interface IUpdateDocumentCatalogRequest : IIdentifierRequest
{
    Optional<bool> IsEntry { get; set; }
    Optional<string> Name { get; set; }
}
