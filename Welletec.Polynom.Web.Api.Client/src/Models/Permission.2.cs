namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Право
    /// </summary>
    public class Permission : NamedObject, IPermission
    {
        #region Public Properties

        /// <summary>
        /// Признак того, что с рабочего места клиента есть право на текущее действия
        /// </summary>
        public bool? CurrentUserHasPermission { get; set; }

        /// <summary>
        /// Обозначение.
        /// </summary>
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// Описатель
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Внешний идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Право записи
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }

        #endregion Public Properties
    }
}
