using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkDocumentOwnersAsync
    /// </summary>
    public class LinkDocumentOwnersRequest: WebApiRequest, ILinkDocumentOwnersRequest
    {
        /// <summary>
        /// Документ
        /// </summary>
        public IIdentifiableObject Document { get; set; }

        /// <summary>
        /// Связываемые объекты
        /// </summary>
        public List<IIdentifiableObject> DocumentOwners { get; set; } = new List<IIdentifiableObject>();
    }
}
