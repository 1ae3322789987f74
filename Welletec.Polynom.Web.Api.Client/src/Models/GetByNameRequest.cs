using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего запрос для получения объекта по имени.
    /// </summary>
	public class GetByNameRequest : WebApiRequest, IGetByNameRequest
    {
        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Использовать строгий поиск.
        /// </summary>
        public bool UseStrictMatchSearch { get; set; }
    }
}
