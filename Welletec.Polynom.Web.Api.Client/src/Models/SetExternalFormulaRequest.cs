/*
 * Request model pairing a definition reference with an owner reference; both stay null until set.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetExternalFormulaRequest : WebApiRequest, ISetExternalFormulaRequest
  {
    public IIdentifiableObject? Definition { get; set; }
    public IIdentifiableObject? Owner { get; set; }
  }
}
