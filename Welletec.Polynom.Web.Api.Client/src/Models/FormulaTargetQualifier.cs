using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Целевой классификатор для формулы.
    /// </summary>
    public class FormulaTargetQualifier : NamedObject, IFormulaTargetQualifier
    {
        /// <summary>
        /// Контейнер, из которого были получены сведения.
        /// </summary>
        public INamedObject Contract { get; set; } = default!;

        /// <summary>
        /// Привязка различных классов только для целей отчетов.
        /// </summary>
        public bool IsLinked { get; set; }

        /// <summary>
        /// Тип владельца свойства.
        /// </summary>
        public PropertyType Type { get; set; }

        /// <summary>
        /// Устаревшее свойство. Используйте свойство AccessRight.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
