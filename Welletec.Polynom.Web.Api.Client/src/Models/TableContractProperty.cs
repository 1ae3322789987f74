namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Свойство таблицы
    /// </summary>
    public class TableContractProperty : NamedObject, ITableContractProperty
    {
        /// <inheritdoc/>
        public bool IsSelected { get; set; }

        /// <inheritdoc/>
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
