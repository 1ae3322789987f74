using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос удаления льготы на этапе согласования
    /// </summary>
    public class RemoveApprovementStageTicketRequest : WebApiRequest, IRemoveApprovementStageTicketRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Номер этапа согласования
        /// </summary>
        public int ApprovementStageNumber { get; set; }

        /// <summary>
        /// Идентификатор льготы
        /// </summary>
        public int TicketId { get; set; }
        #endregion
        #endregion
    }
}
