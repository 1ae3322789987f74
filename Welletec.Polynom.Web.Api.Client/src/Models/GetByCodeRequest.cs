using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего запрос для получения объекта по символьному коду.
    /// </summary>
	public class GetByCodeRequest : WebApiRequest, IGetByCodeRequest
    {
        /// <summary>
        /// Код.
        /// </summary>
        public string Code { get; set; } = string.Empty;
    }
}
