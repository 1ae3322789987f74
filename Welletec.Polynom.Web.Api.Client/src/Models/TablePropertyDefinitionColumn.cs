namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Enums;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель для отображения колонки РОД таблицы
    /// </summary>
    public class TablePropertyDefinitionColumn : ContractPropertySourceRef, ITablePropertyDefinitionColumn
    {
        /// <inheritdoc/>
        public bool IsUniqueInTable { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject TablePropertyDefinition { get; set; }

        /// <inheritdoc/>
        public PropertyType Type { get; set; }
    }
}
