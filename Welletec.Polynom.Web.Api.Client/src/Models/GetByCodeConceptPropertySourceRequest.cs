using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для поиска источника свойства концепции по кодам концепции и его источника.
    /// </summary>
	public class GetByCodeConceptPropertySourceRequest: WebApiRequest, IGetByCodeConceptPropertySourceRequest
    {
        /// <summary>
        /// Концепция.
        /// </summary>
        public IIdentifiableObject? Concept { get; set; }

        /// <summary>
        /// Код источника свойства концепции.
        /// </summary>
        public string Code { get; set; } = string.Empty;
    }
}
