using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Упрощённый источник значения свойства
    /// </summary>
    public class PropertySourceRef : IdentifiableObject, IPropertySourceRef
    {
        #region Свойства
        #region public
        /// <summary>
        /// Абсолютный код
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Описание
        /// </summary>
        public IIdentifiableObject Definition { get; set; }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Является ли связанным
        /// </summary>
        public bool IsLinked { get; set; }

        /// <summary>
        /// Окончание ссылки конечного контракта
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }

        /// <summary>
        /// Идентификатор свойства источника
        /// </summary>
        public IIdentifiableObject LinkedConceptPropertySource { get; set; }

        /// <summary>
        /// Контракт
        /// </summary>
        public IIdentifiableObject OwnerContract { get; set; }
        #endregion
        #endregion

        /// <summary>
		/// Есть ли у пользователя право на запись
		/// </summary>
		[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
