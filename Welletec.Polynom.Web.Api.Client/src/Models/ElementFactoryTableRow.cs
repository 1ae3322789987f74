using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Строка таблицы, описанной в конструкторе изделий.
    /// </summary>
    public class ElementFactoryTableRow : IdentifiableObject, IElementFactoryTableRow
    {
        /// <summary>
        /// Абсолютный код строки в xml.
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Id.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Признак "только для чтения" для строки.
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
#pragma warning disable SYSLIB0004 // Тип или член устарел
        public bool WriteAccess { get; set; }
#pragma warning restore SYSLIB0004 // Тип или член устарел

        /// <summary>
        /// Свойства.
        /// </summary>
        public List<IPropertyRef> Properties { get; set; } = new();
    }
}
