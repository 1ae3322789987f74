using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Лёгкая модель свойства
    /// </summary>
    public class PropertyRef : NamedObject, IPropertyRef
    {
        #region Свойства
        #region public
        /// <summary>
        /// Контракт
        /// </summary>
        public IIdentifiableObject Contract { get; set; }

        /// <summary>
        /// Источник
        /// </summary>
        public IIdentifiableObject ContractPropertySource { get; set; }

        /// <summary>
        /// Описание свойства
        /// </summary>
        public IIdentifiableObject Definition { get; set; }

        /// <summary>
        /// Информация об оценке
        /// </summary>
        public IEvaluationPropertyInfoRef EvaluationPropertyInfo { get; set; }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Является ли свойство связанным
        /// </summary>
        public bool IsLinked { get; set; }

        /// <summary>
        /// Свойство обладателя?
        /// </summary>
        public bool IsOwn { get; set; }

        /// <summary>
        /// Информация о связи
        /// </summary>
        public ILinkedPropertyInfoRef LinkedPropertyInfo { get; set; }

        /// <summary>
        /// Тип свойства
        /// </summary>
        public PropertyType Type { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        public IIdentifiableObject Value { get; set; }
        #endregion
        #endregion

        /// <summary>
		/// Есть ли у пользователя право на запись
		/// </summary>
		[Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
