using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения единицы измерения по ее коду и имени объекта хранения единицы измерения.
    /// </summary>
    public class GetByCodeMeasureEntityRequest : GetByCodeRequest, IGetByCodeMeasureEntityRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
