using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для выполнения полнотекстового поиска по заявкам электронного документооборота с возвратом страницы результата.
    /// </summary>
	public class ExecuteSearchTicketRequest : WebApiRequest, IExecuteSearchTicketRequest
    {
        /// <summary>
        /// Номер страницы.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Размер страницы.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Строка поиска.
        /// </summary>
        public string SearchText { get; set; } = string.Empty;
    }
}
