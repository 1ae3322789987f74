/*
 * Property value holding a single nullable string.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StringPropertyValue : PropertyValue, IStringPropertyValue
  {
    public string? Value { get; set; }
  }
}
