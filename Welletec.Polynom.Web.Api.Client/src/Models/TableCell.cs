namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Ячейка таблицы
    /// </summary>
    public class TableCell : AccessControlObject, ITableCell
    {
        /// <inheritdoc/>
        public IIdentifiableObject Column { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject PropertyValue { get; set; }
    }
}
