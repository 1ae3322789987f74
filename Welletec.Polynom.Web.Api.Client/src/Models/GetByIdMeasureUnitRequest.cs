using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения единицы измерения по ее идентификатору и имени объекта хранения единицы измерения.
    /// </summary>
    public class GetByIdMeasureUnitRequest : GetByIdRequest, IGetByIdMeasureUnitRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
