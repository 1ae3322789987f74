namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Фильтр требований таблицы
    /// </summary>
    public class TableFilter : ITableFilter
    {
        /// <inheritdoc/>
        public int ObjectId { get; set; }

        /// <inheritdoc/>
        public string PropertyCode { get; set; } = string.Empty;
    }
}
