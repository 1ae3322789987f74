/*
 * Named object extended with an icon code, an icon color that stays null when unset, and a
 * write-access flag marked obsolete in favour of AccessRight.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LoggedObject : NamedObject, ILoggedObject
    {
        /// <inheritdoc />
        public int IconCode { get; set; }

        /// <inheritdoc />
        public int? IconColor { get; set; }

        /// <inheritdoc />
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
