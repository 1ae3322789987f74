namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Формула столбца таблицы
    /// </summary>
    public class TablePropertyColumnFormula : IdentifiableObject, ITablePropertyColumnFormula
    {
        /// <inheritdoc/>
        public IIdentifiableObject Formula { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject PropertyDefinition { get; set; }

        /// <inheritdoc/>
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
