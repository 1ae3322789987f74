using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дочерних узлов.
    /// </summary>
    public class EventLogNodeRequest : EventLogTreeRequest, IEventLogNodeRequest
    {
        /// <summary>
        /// Номер страницы.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Размер страницы.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Базовый узел.
        /// </summary>
        public IIdentifiableObject ParentNodeObject { get; set; }
    }
}
