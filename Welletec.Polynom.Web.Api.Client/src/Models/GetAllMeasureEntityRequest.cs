using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения списка всех объектов хранения единиц измерений.
    /// </summary>
    public class GetAllMeasureEntityRequest : IGetAllMeasureEntityRequest
    {
        /// <summary>
        /// Имя единицы измерения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
