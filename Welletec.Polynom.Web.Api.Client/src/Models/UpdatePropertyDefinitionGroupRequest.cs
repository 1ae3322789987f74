/*
 * Update request for a property definition group, with an Optional description and name.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdatePropertyDefinitionGroupRequest : UpdateRequest, IUpdatePropertyDefinitionGroupRequest
{
    public Optional<string> Description { get; set; }
    public Optional<string> Name { get; set; }
}
