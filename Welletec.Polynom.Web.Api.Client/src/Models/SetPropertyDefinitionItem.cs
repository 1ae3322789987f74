/*
 * Set definition item reusing the simple row item, including its string Value that defaults to
 * empty.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyDefinitionItem : SimpleRowPropertyDefinitionItem, ISetPropertyDefinitionItem
  {
  }
}
