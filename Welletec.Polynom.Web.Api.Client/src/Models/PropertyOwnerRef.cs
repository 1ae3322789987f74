using System;
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Лёгкая модель обладателя свойств
    /// </summary>
    public class PropertyOwnerRef : IdentifiableObject, IPropertyOwnerRef
    {
        #region Свойства
        #region public
        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Свойства
        /// </summary>
        public List<IPropertyRef> Properties { get; set; } = new List<IPropertyRef>();
        #endregion
        #endregion

        /// <summary>
		/// Есть ли у пользователя право на запись
		/// </summary>
		[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
