/*
 * Request model that sets the uniqueness flag of the referenced concept property source; IsUnique
 * defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetIsUniqueConceptPropertySourceRequest : WebApiRequest, ISetIsUniqueConceptPropertySourceRequest
  {
    public IIdentifiableObject? ConceptPropertySource { get; set; }
    public bool IsUnique { get; set; }
  }
}
