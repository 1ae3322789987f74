using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Группа изделия.
    /// </summary>
    public class ElementGroup : ClassifiableGroup, IElementGroup
    {
        /// <summary>
        /// Идентификатор класса.
        /// </summary>
        public string? ClassId { get; set; }

        /// <summary>
        /// Группа содержит информацию о размерах изделия для всех исполнений.
        /// </summary>
        public bool? IsAllPartSizesTab { get; set; }

        /// <summary>
        /// Запись о группе в иерархии.
        /// </summary>
        public bool? IsEntry { get; set; }

        /// <summary>
        /// Применяемость.
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;

        /// <summary>
        /// Id.
        /// </summary>
        public string Id { get; set; } = string.Empty;
    }
}
