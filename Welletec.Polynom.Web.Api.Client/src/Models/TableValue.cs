namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Значение таблицы с данными
    /// </summary>
    public class TableValue : ITableValue
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> Columns { get; set; } = new List<IIdentifiableObject>();

        /// <inheritdoc/>
        public List<ITablePropertyRow> Rows { get; set; } = new List<ITablePropertyRow>();
    }
}
