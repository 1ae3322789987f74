using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс - обертка для выходного параметра метода Вебапи ActionInvoker/deleteManyPropertyDefinitionGroups
    /// </summary>
    public class DeleteManyPropertyDefinitionGroupsRequest : WebApiRequest, IDeleteManyPropertyDefinitionGroupsRequest
    {
        #region Properties
        /// <inheritdoc/>
        public List<int> GroupIds { get; set; } = new();
        #endregion Properties
    }
}
