using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения списка единиц измерения по указанному идентификатору сущности.
    /// </summary>
    public class GetByEntityMeasureUnitRequest : IdentifierRequest, IGetByEntityMeasureUnitRequest
    {
        /// <summary>
        /// Имя объекта хранения.
        /// </summary>
        public string? StorageName { get; set; }
    }
}
