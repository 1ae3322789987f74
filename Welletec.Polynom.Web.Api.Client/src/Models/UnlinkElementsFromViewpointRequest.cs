namespace Welletec.Polynom.Web.Api.Client.Models
{
    using System.Collections.Generic;

    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Модель запроса отcоединения элементов вида от вида
    /// </summary>
    public class UnlinkElementsFromViewpointRequest : WebApiRequest, IUnlinkElementsFromViewpointRequest
    {
        /// <inheritdoc/>
        public List<IIdentifiableObject> Elements { get; set; } = new List<IIdentifiableObject>();

        /// <inheritdoc/>
        public IIdentifiableObject Viewpoint { get; set; }
    }
}
