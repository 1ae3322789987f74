namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Краткая информация обращения об объекте
    /// </summary>
    public class TicketBaseInfo : NamedObject, ITicketBaseInfo
    {
        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc/>
        public int IconCode { get; set; }

        /// <inheritdoc/>
        public int? IconColor { get; set; }

        /// <inheritdoc/>
        public string Number { get; set; }

        /// <inheritdoc/>
        [System.Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
