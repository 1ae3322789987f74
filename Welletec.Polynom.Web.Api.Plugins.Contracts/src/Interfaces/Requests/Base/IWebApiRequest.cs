namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base
{
    /// <summary>
    /// Интерфейс Запрос к веб-API
    /// </summary>
    public interface IWebApiRequest
    {
    }
}
