using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения списка всех единиц измерения.
    /// </summary>
    public class GetAllMeasureRequest : WebApiRequest, IGetAllMeasureRequest
    {
        /// <summary>
        /// Имя объекта единицы измерения. 
        /// </summary>
        public string? StorageName { get; set; }
    }
}
