using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Формула.
    /// </summary>
	public class Formula : NamedObject, IFormula
    {
        /// <summary>
        /// Код формулы.
        /// </summary>
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// Тело формулы.
        /// </summary>
        public string? Body { get; set; }

        /// <summary>
        /// Описание формулы.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Идентификатор формулы.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Владелец формулы.
        /// </summary>
        public IIdentifiableObject? OwnerGroup { get; set; }

        /// <summary>
        /// Параметры формулы.
        /// </summary>
        public List<IFormulaParameter> Parameters { get; set; } = [];

        /// <summary>
        /// Устаревшее свойство. Используйте свойство AccessRight.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
