/*
 * Request model linking a concept property source, a formula and a property owner; each reference
 * defaults to null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetFormulaConceptPropertySourceRequest : WebApiRequest, ISetFormulaConceptPropertySourceRequest
  {
    public IIdentifiableObject? ConceptPropertySource { get; set; }
    public IIdentifiableObject? Formula { get; set; }
    public IIdentifiableObject? PropertyOwner { get; set; }
  }
}
