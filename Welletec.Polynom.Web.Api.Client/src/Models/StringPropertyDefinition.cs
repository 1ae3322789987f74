/*
 * Property definition type for strings, adding no members to PropertyDefinition.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StringPropertyDefinition : PropertyDefinition, IStringPropertyDefinition
  {
  }
}
