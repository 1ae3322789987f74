namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces
{
    /// <summary>
    /// Статус операции
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// Операция выполнена успешно
        /// </summary>
        Success = 0,

        /// <summary>
        /// Операция выполнена неуспешно
        /// </summary>
        Failure = 1,

        /// <summary>
        /// Операция отменена
        /// </summary>
        Aborted = 2
    }
}
