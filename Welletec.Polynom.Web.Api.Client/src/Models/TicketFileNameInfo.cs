namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Информация об имени файле прикрепленного к обращению
    /// </summary>
    public class TicketFileNameInfo : ITicketFileNameInfo
    {
        /// <summary>
        /// Полное имя файла
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Сущность временного файла
        /// </summary>
        public string TemporaryFileName { get; set; } = string.Empty;
    }
}
