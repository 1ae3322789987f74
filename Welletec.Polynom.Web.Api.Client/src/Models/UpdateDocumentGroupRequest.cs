/*
 * Update request for a document group, carrying an Optional description, icon code, entry flag and
 * name on top of UpdateRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateDocumentGroupRequest : UpdateRequest, IUpdateDocumentGroupRequest
{
    public Optional<string> Description { get; set; }
    public Optional<int> IconCode { get; set; }
    public Optional<bool> IsEntry { get; set; }
    public Optional<string> Name { get; set; }
}
