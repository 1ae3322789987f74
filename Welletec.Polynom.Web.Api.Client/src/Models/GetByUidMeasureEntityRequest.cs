using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения объекта хранения единицы измерения по его UID.
    /// </summary>
    public class GetByUidMeasureEntityRequest : GetByUidRequest, IGetByUidMeasureEntityRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
