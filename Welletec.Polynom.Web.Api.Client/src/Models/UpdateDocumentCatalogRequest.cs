/*
 * Request model for a document catalog, adding an Optional entry flag and name to what
 * IdentifierRequest supplies.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateDocumentCatalogRequest : IdentifierRequest, IUpdateDocumentCatalogRequest
{
    public Optional<bool> IsEntry { get; set; }
    public Optional<string> Name { get; set; }
}
