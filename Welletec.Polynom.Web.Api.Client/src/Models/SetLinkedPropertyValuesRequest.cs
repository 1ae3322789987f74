/*
 * Request carrying linked property value items for one owner reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetLinkedPropertyValuesRequest : WebApiRequest, ISetLinkedPropertyValuesRequest
  {
    public IIdentifiableObject? Owner { get; set; }
    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public List<ILinkedPropertyValueItem> Properties { get; set; } = [];
  }
}
