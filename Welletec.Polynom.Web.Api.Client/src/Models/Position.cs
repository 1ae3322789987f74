using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Должность
    /// </summary>
    public class Position : NamedObject, IPosition
    {
        /// <inheritdoc />
        public string Code { get; set; } = string.Empty;

        /// <inheritdoc />
        public string Description { get; set; }

        /// <inheritdoc />
        public string ExternalId { get; set; } = string.Empty;

        /// <inheritdoc />
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc />
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
