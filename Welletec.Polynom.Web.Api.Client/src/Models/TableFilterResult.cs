namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Результат выполнения фильтра по свойствам в таблице
    /// </summary>
    public class TableFilterResult : PropertyOwnerContainer, ITableFilterResult
    {
        /// <inheritdoc/>
        public Dictionary<string, List<IIdentifiableObject>> ColumnValues { get; set; } =
            new Dictionary<string, List<IIdentifiableObject>>();

        /// <inheritdoc/>
        public string TableAbsoluteCode { get; set; } = string.Empty;
    }
}
