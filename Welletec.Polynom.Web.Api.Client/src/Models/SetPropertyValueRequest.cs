/*
 * Identifier-based request carrying a nullable list of string values, null until assigned.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyValueRequest : IdentifierRequest, ISetPropertyValueRequest
  {
    public List<string>? Value { get; set; }
  }
}
