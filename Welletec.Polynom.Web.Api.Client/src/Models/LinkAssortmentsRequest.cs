using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkAssortmentsAsync
    /// </summary>
    public class LinkAssortmentsRequest: WebApiRequest, ILinkAssortmentsRequest
    {
        /// <summary>
        /// Изделие из которого выпускаются сортаменты.
        /// </summary>
        public IIdentifiableObject Material { get; set; }
        
        /// <summary>
        /// Документ стандартизации (РТМ/МВИ),
        /// который устанавливает выпуск  сортаментов этих материалов из этого изделия.
        /// </summary>
        public IIdentifiableObject StandardSpecificationsDocument { get; set; }
        
        /// <summary>
        /// Выпускаемые сортаменты.
        /// </summary>
        public List<IIdentifiableObject> Assortments { get; set; } = new List<IIdentifiableObject>();
    }
}
