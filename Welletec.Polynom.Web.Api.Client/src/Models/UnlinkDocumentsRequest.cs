namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель запроса на отсоединение объектов от документа
    /// </summary>
    public class UnlinkDocumentsRequest : WebApiRequest, IUnlinkDocumentsRequest
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> DocumentObjects { get; set; } = new List<IIdentifiableObject>();

        /// <inheritdoc/>
        public IIdentifiableObject DocumentOwnerObject { get; set; }
    }
}
