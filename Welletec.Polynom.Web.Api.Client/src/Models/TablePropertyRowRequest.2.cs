/*
 * Request for one table property row, carrying its cell values as an identifiable-object list that
 * starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TablePropertyRowRequest : WebApiRequest, ITablePropertyRowRequest
{
    /// <summary>
    /// Набор значений
    /// </summary>
    public List<IIdentifiableObject> CellValues { get; set; } = new();
}
