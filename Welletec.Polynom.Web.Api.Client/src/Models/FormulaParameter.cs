using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Параметр формулы.
    /// </summary>
    public class FormulaParameter : NamedObject, IFormulaParameter
    {
        /// <summary>
        /// Тело параметра формулы.
        /// </summary>
        public string Body { get; set; } = string.Empty;

        /// <summary>
        /// Ссылка на формулу, которой принадлежит параметр.
        /// </summary>
        public IIdentifiableObject? Formula { get; set; }

        /// <summary>
        /// Идентификатор параметра формулы.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Позиция параметра формулы.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Устаревшее свойство. Используйте свойство AccessRight.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
