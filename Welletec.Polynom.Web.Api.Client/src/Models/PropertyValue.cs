using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства
    /// </summary>
    public class PropertyValue : IdentifiableObject, IPropertyValue
    {
        #region Свойства
        #region public
        /// <summary>
        /// Описание свойства
        /// </summary>
        public IIdentifiableObject Definition { get; set; }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Является ли NULL-ом
        /// </summary>
        public bool IsNull { get; set; }

        /// <summary>
        /// Тип свойства
        /// </summary>
        public PropertyType Type { get; set; }
        #endregion
        #endregion

        /// <summary>
		/// Есть ли у пользователя право на запись
		/// </summary>
		[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
