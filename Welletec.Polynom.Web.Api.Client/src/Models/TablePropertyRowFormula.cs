namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Формула строки таблицы
    /// </summary>
    public class TablePropertyRowFormula : ITablePropertyRowFormula
    {
        /// <inheritdoc/>
        public int ColumnNumber { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject Formula { get; set; }

        /// <inheritdoc/>
        public int RowNumber { get; set; }
    }
}
