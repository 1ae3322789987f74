/*
 * Property definition extended with a nullable list of set items, which stays null until assigned.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyDefinition : PropertyDefinition, ISetPropertyDefinition
  {
    public List<ISetPropertyDefinitionItem>? Items { get; set; }
  }
}
