using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дочерних узлов.
    /// </summary>
    public class ElementLinksNodeChildrenRequest : ElementLinksRequest, IElementLinksNodeChildrenRequest
    {
        /// <summary>
        /// Идентификатор конца связи в базе данных.
        /// </summary>
        public int LinkDefinitionEndId { get; set; }

        /// <summary>
        /// Идентифицируемый объект, на основе которого строится дочерний ряд.
        /// </summary>
        public IIdentifiableObject NodeObject { get; set; }
    }
}
