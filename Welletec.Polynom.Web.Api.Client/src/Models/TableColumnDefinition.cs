namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Определение колонки таблицы
    /// </summary>
    public class TableColumnDefinition : AccessControlObject, ITableColumnDefinition
    {
        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc/>
        public IMeasureUnit MeasureUnit { get; set; }

        /// <inheritdoc/>
        public IPropertyQualifier PropertyQualifier { get; set; }
    }
}
