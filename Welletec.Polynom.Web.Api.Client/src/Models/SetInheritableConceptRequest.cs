/*
 * Request model that sets whether the referenced appointed concept is inheritable; IsInheritable
 * defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetInheritableConceptRequest : WebApiRequest, ISetInheritableConceptRequest
  {
    public IIdentifiableObject? AppointedConcept { get; set; }
    public bool IsInheritable { get; set; }
  }
}
