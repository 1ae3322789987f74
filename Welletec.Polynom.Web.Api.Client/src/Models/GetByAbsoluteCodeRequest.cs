using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего от ядра к клиенту запрос для получения экземпляра объекта по его абсолютному коду.
    /// </summary>
    public class GetByAbsoluteCodeRequest : WebApiRequest, IGetByAbsoluteCodeRequest
    {
        /// <summary>
        /// Абсолютный код.
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;
    }
}
