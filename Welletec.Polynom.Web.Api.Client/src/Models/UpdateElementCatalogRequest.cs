/*
 * Update request for an element catalog. Its four Optional fields match those of
 * UpdateElementGroupRequest and UpdateDocumentGroupRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateElementCatalogRequest : UpdateRequest, IUpdateElementCatalogRequest
{
    public Optional<string> Description { get; set; }
    public Optional<int> IconCode { get; set; }
    public Optional<bool> IsEntry { get; set; }
    public Optional<string> Name { get; set; }
}
