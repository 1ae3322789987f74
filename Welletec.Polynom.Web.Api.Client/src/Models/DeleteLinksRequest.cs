using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteLinks
    /// </summary>
    public class DeleteLinksRequest : WebApiRequest, IDeleteLinksRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IIdentifiableObject Element { get; set; } = null!;

        /// <inheritdoc/>
        public IIdentifiableObject LinkDefinitionEnd { get; set; } = null!;

        /// <inheritdoc/>
        public List<IIdentifiableObject> ElementToLinks { get; set; } = new();
        #endregion
    }
}
