using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Уточнение к описанию свойства
    /// </summary>
    public class PropertyQualifier : NamedObject, IPropertyQualifier
    {
        #region Свойства
        #region public
        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;
        #endregion
        #endregion

        /// <summary>
		/// Есть ли у пользователя право на запись
		/// </summary>
		[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
