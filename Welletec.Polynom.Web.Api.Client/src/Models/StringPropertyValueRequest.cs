/*
 * Identifier-based request carrying one nullable string value.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StringPropertyValueRequest : IdentifierRequest, IStringPropertyValueRequest
  {
    public string? Value { get; set; }
  }
}
