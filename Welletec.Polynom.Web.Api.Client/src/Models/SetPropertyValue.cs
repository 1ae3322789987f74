/*
 * Property value holding a list of strings; the list is null until assigned.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyValue : PropertyValue, ISetPropertyValue
  {
    public List<string>? Value { get; set; }
  }
}
