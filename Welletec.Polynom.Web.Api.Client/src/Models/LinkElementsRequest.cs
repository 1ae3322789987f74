using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkElementsAsync
    /// </summary>
    public class LinkElementsRequest: WebApiRequest, ILinkElementsRequest
    {
        /// <summary>
        /// Элемент, к которому надо подключить другие.
        /// </summary>
        public IIdentifiableObject Element { get; set; }
        
        /// <summary>
        /// Конец ссылки.
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }
        
        /// <summary>
        /// Список элементов для привязки.
        /// </summary>
        public List<IIdentifiableObject> ElementToLinks { get; set; } = new List<IIdentifiableObject>();
        
    }
}
