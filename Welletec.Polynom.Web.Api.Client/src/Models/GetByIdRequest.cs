using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего запрос для получения объекта по идентификатору.
    /// </summary>
	public class GetByIdRequest: IdentifierRequest, IGetByIdRequest
    {
    }
}
