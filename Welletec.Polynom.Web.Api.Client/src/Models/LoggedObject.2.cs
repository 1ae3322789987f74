namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System;
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Объект ведения истории изменений
    /// </summary>
    public class LoggedObject : NamedObject, ILoggedObject
    {
        /// <summary>
        /// Код иконки
        /// </summary>
        public int IconCode { get; set; }

        /// <summary>
        /// Цвет иконки
        /// </summary>
        public int? IconColor { get; set; }

        /// <summary>
        /// Право записи
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
