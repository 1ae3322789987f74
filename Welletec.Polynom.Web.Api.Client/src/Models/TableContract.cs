namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Контракт таблицы
    /// </summary>
    public class TableContract : NamedObject, ITableContract
    {
        /// <inheritdoc/>
        public List<ITableContractProperty> Properties { get; set; } = new List<ITableContractProperty>();

        /// <inheritdoc/>
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
