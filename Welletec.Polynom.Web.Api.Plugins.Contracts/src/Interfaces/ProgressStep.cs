using System;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    /// <summary>
    /// Дополнительная информация о прогрессе операции.
    /// </summary>
    public enum ProgressStep
    {
        /// <summary>
        /// Начало выполнения операции.
        /// </summary>
        Begin = 0,

        /// <summary>
        /// Выполнение операции.
        /// </summary>
        InProcess = 1,

        /// <summary>
        /// Отмена выполнения операции.
        /// </summary>
        Cancel = 2,

        /// <summary>
        /// Завершение операции.
        /// </summary>
        Complete = 3,

        /// <summary>
        /// Исключение выполнения операции.
        /// </summary>
        Exception = 4
    }
}
