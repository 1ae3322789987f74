namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель запроса на отсоединение документа от объектов (групп подбора/див. объектов в проекте)
    /// </summary>
    public class UnlinkDocumentOwnersRequest : WebApiRequest, IUnlinkDocumentOwnersRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject Document { get; set; }

        /// <inheritdoc/>
        public List<IIdentifiableObject> DocumentOwners { get; set; } = new List<IIdentifiableObject>();
    }
}
