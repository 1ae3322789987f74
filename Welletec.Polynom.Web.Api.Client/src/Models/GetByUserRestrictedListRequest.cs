using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения списка доступа определенному пользователю или группе пользователей.
    /// </summary>
    public class GetByUserRestrictedListRequest : PaginatedRequest, IGetByUserRestrictedListRequest
    {
        /// <summary>
        /// Строка фильтрации.
        /// </summary>
        public string? FilterString { get; set; }
    }
}
