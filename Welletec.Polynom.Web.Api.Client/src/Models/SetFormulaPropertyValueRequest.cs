/*
 * Request carrying formula property value items for one owner reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetFormulaPropertyValueRequest : WebApiRequest, ISetFormulaPropertyValueRequest
  {
    public IIdentifiableObject? Owner { get; set; }
    /// <summary>
    /// Starts as an empty list, so callers can add items without creating the list first.
    /// </summary>
    public List<IFormulaPropertyValueItem> Properties { get; set; } = [];
  }
}
