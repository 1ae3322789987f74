using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkElementsToViewpointAsync
    /// </summary>
    public class LinkElementsToViewpointRequest: WebApiRequest, ILinkElementsToViewpointRequest
    {
        /// <summary>
        /// Точка зрения, которая включает в себя линейный список элементов.
        /// </summary>
        public IIdentifiableObject Viewpoint { get; set; }
        
        /// <summary>
        /// Элементы линейного списка, который включает в себя список элементов.
        /// </summary>
        public List<IIdentifiableObject> Elements { get; set; } = new List<IIdentifiableObject>();
    }
}
