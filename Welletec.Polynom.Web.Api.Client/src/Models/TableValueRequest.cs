namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель для обертки запроса значения таблицы
    /// </summary>
    public class TableValueRequest : WebApiRequest, ITableValueRequest
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> Columns { get; set; } = new List<IIdentifiableObject>();

        /// <inheritdoc/>
        public List<ITablePropertyRowRequest> Rows { get; set; } = new List<ITablePropertyRowRequest>();
    }
}
