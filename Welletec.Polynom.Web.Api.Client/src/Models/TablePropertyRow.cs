namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Строка данных таблицы
    /// </summary>
    public class TablePropertyRow : AccessControlObject, ITablePropertyRow
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> CellValues { get; set; } = new List<IIdentifiableObject>();

        /// <inheritdoc/>
        public IIdentifiableObject Owner { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject OwningValue { get; set; }

        /// <inheritdoc/>
        public int Position { get; set; }
    }
}
