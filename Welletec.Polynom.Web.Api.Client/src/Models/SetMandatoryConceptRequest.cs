/*
 * Request model that sets whether the referenced appointed concept is mandatory; IsMandatory
 * defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetMandatoryConceptRequest : WebApiRequest, ISetMandatoryConceptRequest
  {
    public IIdentifiableObject? AppointedConcept { get; set; }
    public bool IsMandatory { get; set; }
  }
}
