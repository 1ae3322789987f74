/*
 * Request model holding a group reference and an identifier reference, both null until set.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetMoveToGroupPropertyDefinitionGroupRequest : WebApiRequest, ISetMoveToGroupPropertyDefinitionGroupRequest
  {
    public IIdentifiableObject? Group { get; set; }
    public IIdentifiableObject? Identifier { get; set; }
  }
}
