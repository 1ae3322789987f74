using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkDocumentsAsync
    /// </summary>
    public class LinkDocumentsRequest : WebApiRequest, ILinkDocumentsRequest
    {
        /// <summary>
        /// Документируемый объект
        /// </summary>
        public IIdentifiableObject DocumentOwnerObject { get; set; }

        /// <summary>
        /// Подключаемые документы
        /// </summary>
        public List<IIdentifiableObject> DocumentObjects { get; set; } = new List<IIdentifiableObject>();
    }
}
