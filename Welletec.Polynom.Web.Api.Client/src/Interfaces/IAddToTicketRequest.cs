/*
 * Contract for a request that attaches a file to a ticket, carrying the file name, a temporary
 * file name and the ticket as an identifier reference.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AddToTicketRequest))]
  public interface IAddToTicketRequest : IWebApiRequest
  {
    string FileName { get; set; }
    string TemporaryFileName { get; set; }
    IIdentifiableObject Ticket { get; set; }
  }
}
