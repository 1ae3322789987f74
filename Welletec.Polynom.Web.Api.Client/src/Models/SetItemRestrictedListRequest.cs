/*
 * Request built on IdentifierRequest that carries an owner reference and a boolean wrapped in
 * Optional.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetItemRestrictedListRequest : IdentifierRequest, ISetItemRestrictedListRequest
  {
    public IIdentifiableObject? Owner { get; set; }
    public Optional<bool> Value { get; set; }
  }
}
