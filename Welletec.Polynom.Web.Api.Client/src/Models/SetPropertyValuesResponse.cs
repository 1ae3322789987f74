/*
 * Response model pairing a name, empty by default, with an applicability that defaults to Allowed.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyValuesResponse : ISetPropertyValuesResponse
  {
    public Applicability Applicability { get; set; } = Applicability.Allowed;
    public string Name { get; set; } = string.Empty;
  }
}
