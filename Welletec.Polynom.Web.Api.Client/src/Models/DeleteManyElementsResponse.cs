using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Соответствует выходному контракту метода вебапи ActionInvoker/deleteManyElements
    /// </summary>
    public class DeleteManyElementsResponse : DeleteManyResponse, IDeleteManyElementsResponse
    {
        #region Properties
        /// <inheritdoc/>
        public List<IIdentifiableObject> DeletedViewpoints { get; set; } = new();
        #endregion Properties
    }
}
