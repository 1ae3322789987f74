namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Группа записей
    /// </summary>
    public class TimedRecordsGroup : IdentifiableObject, ITimedRecordsGroup
    {
        /// <inheritdoc/>
        public DateTime ClosingDateTime { get; set; } = DateTime.MinValue;

        /// <inheritdoc/>
        public DateTime OpeningDateTime { get; set; } = DateTime.MinValue;

        /// <inheritdoc/>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
