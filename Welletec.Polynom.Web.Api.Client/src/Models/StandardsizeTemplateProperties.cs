/*
 * Identifiable template property entry with an enabled flag, a unit reference and a prefix string
 * that defaults to empty.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StandardsizeTemplateProperties : IdentifiableObject, IStandardsizeTemplateProperties
  {
    public bool IsEnabled { get; set; }
    public IIdentifiableObject? Unit { get; set; }
    public string Prefix { get; set; } = string.Empty;
  }
}
