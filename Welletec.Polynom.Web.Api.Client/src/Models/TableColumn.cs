namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Столбец таблицы
    /// </summary>
    public class TableColumn : AccessControlObject, ITableColumn
    {
        /// <inheritdoc/>
        public bool CanFilter { get; set; }

        /// <inheritdoc/>
        public INamedObject Contract { get; set; }

        /// <inheritdoc/>
        public IPropertyDefinitionBase Definition { get; set; }

        /// <inheritdoc/>
        public string DisplayName { get; set; } = string.Empty;

        /// <inheritdoc/>
        public string Filter { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject FilterValue { get; set; }

        /// <inheritdoc/>
        public bool IsFiltered { get; set; }

        /// <inheritdoc/>
        public IMeasureUnit MeasureUnit { get; set; }

        /// <inheritdoc/>
        public OrderType OrderType { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject PropertyQualifier { get; set; }
    }
}
