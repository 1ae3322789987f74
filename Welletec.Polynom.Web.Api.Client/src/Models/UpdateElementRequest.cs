/*
 * Update request for an element whose only own field is an Optional name.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateElementRequest : UpdateRequest, IUpdateElementRequest
{
    public Optional<string> Name { get; set; }
}
