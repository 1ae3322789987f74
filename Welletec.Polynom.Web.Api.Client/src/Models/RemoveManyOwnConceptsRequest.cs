using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на удаление обладателей
    /// </summary>
    public class RemoveManyOwnConceptsRequest : RemoveManyRequest, IRemoveManyOwnConceptsRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Обладатель концепта
        /// </summary>
        public IIdentifiableObject Owner { get; set; }
        #endregion
        #endregion
    }
}
