using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Соответствует входному контракту метода вебапи ActionInvoker/deleteManyElements
    /// </summary>
    public class DeleteManyElementsRequest : DeleteManyRequest, IDeleteManyElementsRequest
    {
        #region Properties
        /// <inheritdoc/>
        public bool DeleteWithViewpoints { get; set; }
        #endregion Properties
    }
}
