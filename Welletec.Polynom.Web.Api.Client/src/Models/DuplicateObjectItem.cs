using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект для объединения дубликатов структурного объекта
    /// </summary>
    public class DuplicateObjectItem : IdentifiableObject, IDuplicateObjectItem
    {
        #region Properties
        /// <inheritdoc/>
        public bool IsChecked { get; set; }
        /// <inheritdoc/>
        public bool IsOriginal { get; set; }
        /// <inheritdoc/>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
        #endregion Properties
    }
}
