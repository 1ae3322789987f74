/*
 * Contract for a request that attaches a file to a document: the target document by reference, the
 * file name, a temporary file name, and creation and modification timestamps.
 */
using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AddToDocumentRequest))]
  public interface IAddToDocumentRequest : IWebApiRequest
  {
    DateTime CreationDate { get; set; }
    IIdentifiableObject Document { get; set; }
    string FileName { get; set; }
    DateTime ModificationDate { get; set; }
    string TemporaryFileName { get; set; }
  }
}
