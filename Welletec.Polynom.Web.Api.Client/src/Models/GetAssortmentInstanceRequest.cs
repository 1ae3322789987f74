using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для получения сущностей/единиц измерения из видов параметра сечения специализированного сортамента конкретного типоразмера.
    /// </summary>
	public class GetAssortmentInstanceRequest : WebApiRequest, IGetAssortmentInstanceRequest
    {
        /// <summary>
        /// Материал.
        /// </summary>
        public IIdentifiableObject? Material { get; set; }

        /// <summary>
        /// Стандартный типоразмер.
        /// </summary>
        public IIdentifiableObject? StandardSize { get; set; }
    }
}
