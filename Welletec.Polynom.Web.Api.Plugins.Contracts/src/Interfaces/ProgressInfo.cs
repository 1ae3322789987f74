using System;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    /// <summary>
    /// Класс для информации о прогрессе работы плагина
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// Текущий прогресс операции.
        /// </summary>
        public int Progress;

        /// <summary>
        /// Шаг прогресса операции.
        /// </summary>
        public ProgressStep Step;

        /// <summary>
        /// Сообщение о текущем прогрессе.
        /// </summary>
        public string? Message;
    }
}
