using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для выполнения команды автоматического процесса CommandNumber у экземпляра процесса с идентификатором TicketId.
    /// </summary>
	public class ExecuteBusinessProcessCommandTicketRequest : WebApiRequest, IExecuteBusinessProcessCommandTicketRequest
    {
        /// <summary>
        /// Номер команды.
        /// </summary>
        public int CommandNumber { get; set; }

        /// <summary>
        /// Комментарий для внесения в журнал процесса.
        /// </summary>
        public string? Note { get; set; }

        /// <summary>
        /// Идентификатор элемента автоматизации.
        /// </summary>
        public int TicketId { get; set; }

        /// <summary>
        /// Идентификатор пользователя, выполняющего действие.
        /// </summary>
        public int? UserId { get; set; }
    }
}
