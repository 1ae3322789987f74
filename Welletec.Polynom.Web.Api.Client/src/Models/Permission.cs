using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Разрешение.
    /// </summary>
    public class Permission : NamedObject, IPermission
    {
        /// <inheritdoc />
        public string Code { get; set; } = string.Empty;

        /// <inheritdoc />
        public bool? CurrentUserHasPermission { get; set; }

        /// <inheritdoc />
        public string Description { get; set; }

        /// <inheritdoc />
        public string Id { get; set; } = string.Empty;

        /// <inheritdoc />
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
