using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения полного списка специализированных сортаментов для указанного материала.
    /// </summary>
    public class GetAssortmentRequest : WebApiRequest, IGetAssortmentRequest
    {
        /// <summary>
        /// Фильтр для получения отфильтрованного списка.
        /// </summary>
        public string? FilterString { get; set; }

        /// <summary>
        /// Материал.
        /// </summary>
        public IIdentifiableObject? Material { get; set; }
    }
}
