using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteDuplicates
    /// </summary>
    public class DeleteDuplicatesRequest : WebApiRequest, IDeleteDuplicatesRequest
    {
        #region Properties
        /// <inheritdoc/>
        public List<IDuplicateObjectItem> DuplicateItems { get; set; } = new();
        #endregion
    }
}
