/*
 * Request model for a document, adding only an Optional name to IdentifierRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateDocumentRequest : IdentifierRequest, IUpdateDocumentRequest
{
    public Optional<string> Name { get; set; }
}
