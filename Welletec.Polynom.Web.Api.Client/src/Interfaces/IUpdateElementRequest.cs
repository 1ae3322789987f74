/*
 * Element update through IUpdateRequest whose only own member is an Optional Name, unlike
 * IUpdateDocumentRequest, which derives IIdentifierRequest directly.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateElementRequest))]
public interface IUpdateElementRequest : IUpdateRequest
{
    Optional<string> Name { get; set; }
}
