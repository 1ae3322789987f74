namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Таблица
    /// </summary>
    public class Table : AccessControlObject, ITable
    {
        /// <inheritdoc/>
        public List<IContractRef> AllContracts { get; set; } = new List<IContractRef>();

        /// <inheritdoc/>
        public List<ITableColumn> Columns { get; set; } = new List<ITableColumn>();

        /// <inheritdoc/>
        public List<IConcept> Concepts { get; set; } = new List<IConcept>();

        /// <inheritdoc/>
        public IAblePropertyDefinitions Definitions { get; set; }

        /// <inheritdoc/>
        public bool HasNextPage { get; set; }

        /// <inheritdoc/>
        public bool HasPreviousPage { get; set; }

        /// <inheritdoc/>
        public IAbleMeasureEntities MeasureEntities { get; set; }

        /// <inheritdoc/>
        public IAbleMeasureUnits MeasureUnits { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject Owner { get; set; }

        /// <inheritdoc/>
        public int PageNumber { get; set; }

        /// <inheritdoc/>
        public int PageSize { get; set; }

        /// <inheritdoc/>
        public List<ITableRow> Rows { get; set; } = new List<ITableRow>();

        /// <inheritdoc/>
        public int TotalCount { get; set; }

        /// <inheritdoc/>
        public int TotalPages { get; set; }

        /// <inheritdoc/>
        public IAblePropertyValues Values { get; set; }
    }
}
