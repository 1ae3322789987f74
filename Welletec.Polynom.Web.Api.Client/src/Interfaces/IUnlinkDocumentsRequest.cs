/*
 * Reverse direction of IUnlinkDocumentOwnersRequest: a list of documents is detached from one
 * nullable owner reference, all passed by identity.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UnlinkDocumentsRequest))]
public interface IUnlinkDocumentsRequest : IWebApiRequest
{
    List<IIdentifiableObject> DocumentObjects { get; set; }
    IIdentifiableObject? DocumentOwnerObject { get; set; }
}
