using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения списка всех понятий.
    /// </summary>
    public class GetAllConceptsRequest : PaginatedRequest, IGetAllConceptsRequest
    {
        /// <summary>
        /// Строка фильтрации. Будет возвращено понятие, в имени которого содержится строка FilterString. 
        /// </summary>
        public string? FilterString { get; set; }
    }
}
