using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteLinks
    /// </summary>
    public class DeletePropertiesRequest : WebApiRequest, IDeletePropertiesRequest
    {
        #region Properties
        /// <inheritdoc/>
        public List<IIdentifiableObject> PropertyDefinitions { get; set; } = new();

        /// <inheritdoc/>
        public IIdentifiableObject LinkInstance { get; set; } = null!;
        #endregion Properties
    }
}
