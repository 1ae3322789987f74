/*
 * Request to detach a list of owners from one document; the single Document reference is nullable,
 * and both sides are passed as identity references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UnlinkDocumentOwnersRequest))]
public interface IUnlinkDocumentOwnersRequest : IWebApiRequest
{
    IIdentifiableObject? Document { get; set; }
    List<IIdentifiableObject> DocumentOwners { get; set; }
}
