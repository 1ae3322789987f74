/*
 * Request-side shape matching TableValue: column references plus row requests, each list created
 * empty so items can be added without a null check.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class TableValueRequest : WebApiRequest, ITableValueRequest
{
    /// <summary>
    /// Колонки
    /// </summary>
    public List<IIdentifiableObject> Columns { get; set; } = new();

    /// <summary>
    /// Строки
    /// </summary>
    public List<ITablePropertyRowRequest> Rows { get; set; } = new List<ITablePropertyRowRequest>();
}
