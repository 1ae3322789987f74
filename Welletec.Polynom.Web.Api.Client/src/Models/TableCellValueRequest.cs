namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Запрос для установки значения ячейке
    /// </summary>
    public class TableCellValueRequest : WebApiRequest, ITableCellValueRequest
    {
        /// <inheritdoc/>
        public int Column { get; set; }

        /// <inheritdoc/>
        public int Row { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject Value { get; set; }
    }
}
