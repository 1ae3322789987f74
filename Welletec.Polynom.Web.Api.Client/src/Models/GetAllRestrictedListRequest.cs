using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения полного списка доступа к объектам БД.
    /// </summary>
    public class GetAllRestrictedListRequest : PaginatedRequest, IGetAllRestrictedListRequest
    {
        /// <summary>
        /// Строка фильтрации.
        /// </summary>
        public string? FilterString { get; set; }
    }
}
