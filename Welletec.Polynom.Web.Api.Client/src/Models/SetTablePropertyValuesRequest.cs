/*
 * Request for table property values: concept, definition and owner references, value access, and
 * cell requests.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetTablePropertyValuesRequest : WebApiRequest, ISetTablePropertyValuesRequest
  {
    public IIdentifiableObject? Concept { get; set; }
    public IIdentifiableObject? Definition { get; set; }
    /// <summary>
    /// Starts empty; it is null only when explicitly assigned null.
    /// </summary>
    public List<ITableCellValueRequest>? Cells { get; set; } = [];
    public IIdentifiableObject? Owner { get; set; }
    public IAblePropertyValuesRequest? Values { get; set; }
  }
}
