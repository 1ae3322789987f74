using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteManyClassifiableGroups|deleteManyElements|deleteManyMeasureUnits|deleteManyProperties
    /// </summary>
    public class DeleteManyRequest : WebApiRequest, IDeleteManyRequest
    {
        #region Properties
        /// <inheritdoc/>
        public List<IIdentifiableObject> Identifiers { get; set; } = new();
        #endregion Properties
    }
}
