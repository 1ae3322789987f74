using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения единицы измерения по ее коду и имени ее сущности.
    /// </summary>
    public class GetByCodeMeasureUnitRequest : GetByCodeRequest, IGetByCodeMeasureUnitRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
