namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Запрос для создания строки данных таблицы
    /// </summary>
    public class TablePropertyRowRequest : WebApiRequest, ITablePropertyRowRequest
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> CellValues { get; set; } = new List<IIdentifiableObject>();
    }
}
