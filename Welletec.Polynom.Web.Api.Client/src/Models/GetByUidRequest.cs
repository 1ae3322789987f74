using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего запрос для получения объекта по UID.
    /// </summary>
	public class GetByUidRequest: WebApiRequest, IGetByUidRequest
    {
        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public string Id { get; set; } = string.Empty;
    }
}
