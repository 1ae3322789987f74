using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент вложенных объектов
    /// </summary>
    public class NestedItem : NamedObject, INestedItem
    {
        /// <inheritdoc/>
        public List<IAppointedFormula> AppointedFormulas { get; set; } = new List<IAppointedFormula>();

        /// <inheritdoc/>
        public int Position { get; set; }

        /// <inheritdoc/>
        public PropertyType Type { get; set; }

        /// <inheritdoc/>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }

}
