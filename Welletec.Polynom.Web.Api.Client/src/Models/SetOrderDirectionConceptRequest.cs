/*
 * Request model with a reverse-order flag for the referenced concept appointer; the flag defaults
 * to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetOrderDirectionConceptRequest : WebApiRequest, ISetOrderDirectionConceptRequest
  {
    public IIdentifiableObject? ConceptAppointer { get; set; }
    public bool IsReverseOrder { get; set; }
  }
}
