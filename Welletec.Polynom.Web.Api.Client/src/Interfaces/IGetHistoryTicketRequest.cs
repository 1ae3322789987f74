/*
 * Extends the identifier request with two flags, SystemEvents and UsersComments. JSON writes
 * GetHistoryTicketRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetHistoryTicketRequest))]
public interface IGetHistoryTicketRequest: IIdentifierRequest
{
    bool SystemEvents { get; set; }
    bool UsersComments { get; set; }
}
