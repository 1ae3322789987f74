namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Cтрока таблицы
    /// </summary>
    public class TableRow : ClassificationAccessRight, ITableRow
    {
        /// <inheritdoc/>
        public AccessRights AccessRight { get; set; } = AccessRights.Read;

        /// <inheritdoc/>
        public List<ITableCell> Cells { get; set; } = new List<ITableCell>();

        /// <inheritdoc/>
        public IClassificationObject Owner { get; set; }
    }
}
