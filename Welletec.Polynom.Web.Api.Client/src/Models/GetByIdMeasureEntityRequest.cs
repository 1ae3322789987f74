using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения объекта хранения единицы измерения по его идентификатору.
    /// </summary>
    public class GetByIdMeasureEntityRequest : GetByIdRequest, IGetByIdMeasureEntityRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
