/*
 * Update request for a reference, carrying an Optional description, icon code and name on top of
 * UpdateRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateReferenceRequest : UpdateRequest, IUpdateReferenceRequest
{
    public Optional<string> Description { get; set; }
    public Optional<int> IconCode { get; set; }
    public Optional<string> Name { get; set; }
}
